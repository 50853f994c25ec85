using ProtoBuf;

namespace DKPro
{
    /// <summary>
    /// Row of the run-item upgrade table (Config/UpgradeSkills_Config, imported into Data/UpGradeskills).
    /// Prices: "itemId,price;..." the price of each level-up, indexed by Currentlevel;
    /// PlusValues: "v;v;..." the effect value reached by each level-up, indexed by Currentlevel.
    /// </summary>
    [ProtoContract]
    public class DKUpgradeGameSkill : DKObject
    {
        [ProtoMember(1)]
        public int Currentlevel;
        [ProtoMember(2)]
        public string Currentplus;
        [ProtoMember(3)]
        public int MaxLevel;
        [ProtoMember(4)]
        public string Prices;
        [ProtoMember(5)]
        public string PlusValues;

        public DKUpgradeGameSkill()
        {
        }

        /// <summary>
        /// values in the order of GetXMLNodeNames()
        /// </summary>
        public DKUpgradeGameSkill(string[] values)
        {
            id = int.Parse(values[0]);
            Currentlevel = int.Parse(values[1]);
            Currentplus = values[2];
            MaxLevel = int.Parse(values[3]);
            Prices = values[4];
            PlusValues = values[5];
        }

        public static string[] GetXMLNodeNames()
        {
            return new string[] { "id", "Currentlevel", "Currentplus", "MaxLevel", "Prices", "PlusValues" };
        }
    }
}
