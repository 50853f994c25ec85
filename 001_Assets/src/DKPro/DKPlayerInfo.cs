using ProtoBuf;

namespace DKPro
{
    /// <summary>
    /// The local player's profile (id is the user id).
    /// </summary>
    [ProtoContract]
    public class DKPlayerInfo : DKObject
    {
        [ProtoMember(1)]
        public string NickName;
        [ProtoMember(2)]
        public string HeadImage;
        [ProtoMember(3)]
        public int Level;
        [ProtoMember(4)]
        public int WeekTopScore;
        [ProtoMember(5)]
        public string OldDateStr;
    }
}
