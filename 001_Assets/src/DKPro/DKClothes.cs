using ProtoBuf;

namespace DKPro
{
    /// <summary>
    /// Row of Data/Clothes: one outfit of a hero (ownerId). cost is null for a free outfit.
    /// </summary>
    [ProtoContract]
    public class DKClothes : DKObject
    {
        [ProtoMember(1)]
        public int ownerId;
        [ProtoMember(2)]
        public string showName;
        [ProtoMember(3)]
        public string icon;
        [ProtoMember(4)]
        public string desc;
        [ProtoMember(5)]
        public int star;
        [ProtoMember(6)]
        public int hp;
        [ProtoMember(7)]
        public DKKeyValue<int, float> cost;
        [ProtoMember(8)]
        public int isUnlock;
        [ProtoMember(9)]
        public int isTrial;
        [ProtoMember(10)]
        public int isDefaultTrial;
        [ProtoMember(11)]
        public string assetPath;
    }
}
