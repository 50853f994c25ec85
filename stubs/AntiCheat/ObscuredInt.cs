// Stand-in for the Anti-Cheat Toolkit's ObscuredInt: an int kept as plain int here.
namespace CodeStage.AntiCheat.ObscuredTypes
{
    public struct ObscuredInt
    {
        readonly int value;

        ObscuredInt(int value) { this.value = value; }

        public static implicit operator ObscuredInt(int value) { return new ObscuredInt(value); }
        public static implicit operator int(ObscuredInt value) { return value.value; }
        public override string ToString() { return value.ToString(); }
    }
}
