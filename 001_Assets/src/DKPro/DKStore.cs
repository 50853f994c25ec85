using System.Collections.Generic;
using ProtoBuf;

namespace DKPro
{
    /// <summary>
    /// Row of Data/Store: an item bought with stars or gems.
    /// </summary>
    [ProtoContract]
    public class DKStore : DKObject
    {
        [ProtoMember(1)]
        public DKKeyValue<int, int> price;
        [ProtoMember(2)]
        public List<DKKeyValue<int, int>> goods;
        [ProtoMember(3)]
        public string icon;
        /// <summary>"name,effect"</summary>
        [ProtoMember(4)]
        public string desc;
    }
}
