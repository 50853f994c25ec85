using ProtoBuf;

namespace DKPro
{
    /// <summary>
    /// Row of Data/Skill: a clothes or pet skill.
    /// </summary>
    [ProtoContract]
    public class DKSkill : DKObject
    {
        [ProtoMember(1)]
        public string showName;
        [ProtoMember(2)]
        public string icon;
        [ProtoMember(3)]
        public string desc;
    }
}
