using ProtoBuf;

namespace DKPro
{
    /// <summary>
    /// Row of Data/AudioSource: audio id and its Resources path.
    /// </summary>
    [ProtoContract]
    public class DKAudioSource : DKObject
    {
        [ProtoMember(1)]
        public string path;
    }
}
