/*
 * Holds one summoned pet's settings in public fields, all filled by the single constructor; the
 * skill id array is stored by reference, so later changes to the caller's array show here.
 */
namespace lanrivio
{
    /// <summary>
    /// 召唤宠物的配置：背包、飞弹的资源路径和召唤时使用的技能
    /// </summary>
    public class PetInfo
    {
        public int id;
        public string name;
        public string BeiBaoUrl;
        public string feiDanUrl;
        public int[] skillIdArray;

        public PetInfo(int id, string name, string beiBaoUrl, string feiDanUrl, int[] skillIdArray)
        {
            this.id = id;
            this.name = name;
            this.BeiBaoUrl = beiBaoUrl;
            this.feiDanUrl = feiDanUrl;
            this.skillIdArray = skillIdArray;
        }
    }
}
