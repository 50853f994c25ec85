using System.Collections.Generic;
using ProtoBuf;

namespace DKPro
{
    /// <summary>
    /// Row of Data/Hero: a hero, its outfits (clothesList, first = defaultClothesId) and its voice audio ids.
    /// </summary>
    [ProtoContract]
    public class DKHero : DKObject
    {
        [ProtoMember(1)]
        public string showName;
        [ProtoMember(2)]
        public string desc;
        [ProtoMember(3)]
        public int star;
        [ProtoMember(4)]
        public int defaultClothesId;
        [ProtoMember(5)]
        public int nowClothesId;
        [ProtoMember(6)]
        public List<int> clothesList;
        [ProtoMember(7)]
        public List<int> skillList;
        [ProtoMember(8)]
        public List<int> showAudio;
        [ProtoMember(9)]
        public List<int> hurtAudio;
        [ProtoMember(10)]
        public List<int> hiAudio;
    }
}
