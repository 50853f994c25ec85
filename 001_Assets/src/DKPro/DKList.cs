using System.Collections.Generic;
using ProtoBuf;

namespace DKPro
{
    /// <summary>
    /// A table of mixed rows, serialised as one message (same wire form as a List of rows).
    /// </summary>
    [ProtoContract]
    public class DKList
    {
        [ProtoMember(1)]
        public List<DKObject> dkObjectList;
    }
}
