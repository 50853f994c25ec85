using ProtoBuf;

namespace DKPro
{
    /// <summary>
    /// Row of the box prize table (Config/LabDraw_Config, imported into Data/LabDraw).
    /// DrawName: "money", "items", "clips" or "one"; DrawString: "itemId,count";
    /// type: prize group (I item, P pet clips, S summon, H hero clips, M money, B big award).
    /// </summary>
    [ProtoContract]
    public class DKLuckDraw : DKObject
    {
        [ProtoMember(1)]
        public string DrawName;
        [ProtoMember(2)]
        public string DrawString;
        [ProtoMember(3)]
        public int weight;
        [ProtoMember(4)]
        public string type;

        public DKLuckDraw()
        {
        }

        /// <summary>
        /// values in the order of GetXMLNodeNames()
        /// </summary>
        public DKLuckDraw(string[] values)
        {
            id = int.Parse(values[0]);
            DrawName = values[2];
            DrawString = values[3];
            weight = int.Parse(values[4]);
            type = values[6];
        }

        public static string[] GetXMLNodeNames()
        {
            return new string[] { "id", "BoxName", "DrawName", "DrawString", "weight", "DrawDesc", "type" };
        }
    }
}
