/*
 * Keeps the skill upgrade configuration in the static ContentList, filled either from XML by
 * LoadYourXML or from a serialized bytes file by ProtoBufData2SetData, while SetData2ProtoBufData
 * writes the list out. Sessiondata2FinalData hands each entry to ExpandDKUpgradeGameSkill.LoadMe
 * and needs ContentList filled first, since a null list throws.
 */
using System.Collections.Generic;
using DKPro;
using lanrivio;
public class UpgradeGameSkillSet :XmlSetRemote, UpgradeGameSkillSetRemote
{
    string defaultXMLPaht = "Config/UpgradeSkills_Config";
    string defaultXMLTag = "UpgradeSkillModel";
    string bytesfileName = "UpGradeskills.bytes";
    string bytesfileNameWithoutSuffix = "Data/UpGradeskills";

    public static List<DKUpgradeGameSkill> ContentList = null;




    public void LoadYourXML(string path, string tag)
    {
        string tagertPath;
        string targetTag;

        MyXMLUtil.IsValidPathAndTags(defaultXMLPaht, defaultXMLTag, path, tag, out tagertPath, out targetTag);

        var Session = new System.Collections.ArrayList();
        MyXMLUtil.LoadXML(tagertPath, targetTag, DKUpgradeGameSkill.GetXMLNodeNames(), ref Session);
        UpgradeGameSkillSet.ContentList = GenerateModelList(Session);
    }

    List<DKUpgradeGameSkill> GenerateModelList(System.Collections.ArrayList valueList)
    {
        var retList = new List<DKUpgradeGameSkill>();
        // Each ArrayList entry must be a string[] row; any other element type makes the foreach
        // cast throw.
        foreach (string[] model in valueList)
        {
            var c = new DKUpgradeGameSkill(model);
            retList.Add(c);
        }
        return retList;
    }

    public void SetData2ProtoBufData()
    {
        // An empty list is reset to null and no file is written.
        if (UpgradeGameSkillSet.ContentList == null || UpgradeGameSkillSet.ContentList.Count == 0)
        {
            UpgradeGameSkillSet.ContentList = null;
            UnityEngine.Debug.Log("null");
            return;
        }
        SerializeUtil.FileCreate(UpgradeGameSkillSet.ContentList, bytesfileName);
    }

    public void ProtoBufData2SetData()
    {
        // Reads by the path without the ".bytes" suffix, unlike the bare file name used when
        // writing.
        ContentList = SerializeUtil.HDeSerializeList<DKUpgradeGameSkill>(bytesfileNameWithoutSuffix);
    }

	public void Sessiondata2FinalData()
	{
		for (int i = 0; i < ContentList.Count; i++) {
			ExpandDKUpgradeGameSkill.LoadMe(ContentList[i]);
		}
	}
}
