using ProtoBuf;

namespace DKPro
{
    /// <summary>
    /// A task: done when progress reaches parameter for events (type_Two, type_Three).
    /// statue: 0 in progress, -1 done. type_One tells a one-run task from a cumulative one.
    /// </summary>
    [ProtoContract]
    [ProtoInclude(20, typeof(DKTaskGroth))]
    public class DKTaskBase : DKObject
    {
        [ProtoMember(1)]
        public TaskType taskType;
        [ProtoMember(2)]
        public int type_One;
        [ProtoMember(3)]
        public int type_Two;
        [ProtoMember(4)]
        public int type_Three;
        [ProtoMember(5)]
        public int parameter;
        [ProtoMember(6)]
        public string desc;
        [ProtoMember(7)]
        public int progress;
        [ProtoMember(8)]
        public int statue;
    }
}
