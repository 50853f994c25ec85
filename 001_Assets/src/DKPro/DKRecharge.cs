using System.Collections.Generic;
using ProtoBuf;

namespace DKPro
{
    /// <summary>
    /// Row of Data/RechargeNormal (star and gem packs) and Data/RechargeBag (gift bags), paid with money.
    /// goods is what the player gets; the Expandstring fields, discountStr and deltaGoods carry the
    /// server's offer (see ExpandDKRecharge).
    /// </summary>
    [ProtoContract]
    public class DKRecharge : DKObject
    {
        [ProtoMember(1)]
        public int type;
        [ProtoMember(2)]
        public int price;
        [ProtoMember(3)]
        public List<DKKeyValue<int, int>> goods;
        [ProtoMember(4)]
        public List<DKKeyValue<int, int>> deltaGoods;
        [ProtoMember(5)]
        public string icon;
        /// <summary>"name,count"</summary>
        [ProtoMember(6)]
        public string desc;
        [ProtoMember(7)]
        public int isShow;
        [ProtoMember(8)]
        public string discountStr;
        [ProtoMember(9)]
        public string Expandstring1;
        [ProtoMember(10)]
        public string Expandstring2;
        [ProtoMember(11)]
        public string Expandstring3;
        [ProtoMember(12)]
        public string Expandstring4;
        [ProtoMember(13)]
        public string Expandstring5;
    }
}
