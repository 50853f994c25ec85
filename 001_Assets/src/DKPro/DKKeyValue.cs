using ProtoBuf;

namespace DKPro
{
    /// <summary>
    /// A key and its value, e.g. item id and count ("3000001,100").
    /// </summary>
    [ProtoContract]
    public class DKKeyValue<TKey, TValue>
    {
        [ProtoMember(1)]
        public TKey key;
        [ProtoMember(2)]
        public TValue value;
    }
}
