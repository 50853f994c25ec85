using ProtoBuf;

namespace DKPro
{
    /// <summary>
    /// Row of Data/UseItem: stars, gems, run items and fragments; localCount is how many the player holds.
    /// </summary>
    [ProtoContract]
    public class DKUseItem : DKObject
    {
        /// <summary>
        /// ProtoMember numbers are the wire tags. Changing them breaks reading the existing
        /// Data/UseItem bytes.
        /// </summary>
        [ProtoMember(1)]
        public string name;
        [ProtoMember(2)]
        public string icon;
        [ProtoMember(3)]
        public int localCount;
    }
}
