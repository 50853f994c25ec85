using ProtoBuf;

namespace DKPro
{
    /// <summary>
    /// Row of Data/Person (the person list test view).
    /// </summary>
    [ProtoContract]
    public class DKPerson : DKObject
    {
        public string getDataStr()
        {
            return "DKPerson id = " + id;
        }
    }
}
