using ProtoBuf;

namespace DKPro
{
    /// <summary>
    /// Row of Data/TaskGroth: a growth task of level groupId; jumpCost (item id, count) skips it.
    /// </summary>
    [ProtoContract]
    public class DKTaskGroth : DKTaskBase
    {
        [ProtoMember(1)]
        public int groupId;
        [ProtoMember(2)]
        public DKKeyValue<int, int> jumpCost;
    }
}
