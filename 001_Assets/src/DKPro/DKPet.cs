/*
 * Defines the protobuf-serialised row for a pet. It inherits id from DKObject, and the ProtoMember
 * numbers 1 to 13 fix each field's wire tag, so changing those numbers stops existing data from
 * reading back correctly.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace DKPro
{
    /// <summary>
    /// Row of Data/Pet. cost is null for a free pet.
    /// </summary>
    [ProtoContract]
    public class DKPet : DKObject
    {
        /// <summary>
        /// These tags are local to DKPet. The base class uses tag 1 for id and ProtoInclude tag 16
        /// for this subtype, so the tags do not clash.
        /// </summary>
        [ProtoMember(1)]
        public string showName;
        [ProtoMember(2)]
        public string desc;
        [ProtoMember(3)]
        public int star;
        [ProtoMember(4)]
        public List<int> skillList;
        [ProtoMember(5)]
        public string skillDesc;
        [ProtoMember(6)]
        public float skillCD;
        [ProtoMember(7)]
        public string otherEffectDesc;
        [ProtoMember(8)]
        public DKKeyValue<int, float> cost;
        [ProtoMember(9)]
        public int isUnlock;
        [ProtoMember(10)]
        public int isTrial;
        [ProtoMember(11)]
        public int isDefaultTrial;
        [ProtoMember(12)]
        public string assetPath;
        [ProtoMember(13)]
        public string bagAssetPath;
    }
}
