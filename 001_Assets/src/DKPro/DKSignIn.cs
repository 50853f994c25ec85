using ProtoBuf;

namespace DKPro
{
    /// <summary>
    /// Row of Data/SignIn1 (first week) and Data/SignIn2 (later weeks): the prize of one day.
    /// </summary>
    [ProtoContract]
    public class DKSignIn : DKObject
    {
        [ProtoMember(1)]
        public int day;
        [ProtoMember(2)]
        public DKKeyValue<int, int> prize;
    }
}
