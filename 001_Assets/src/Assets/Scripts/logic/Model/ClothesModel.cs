/*
 * Loads outfit data from the serialized Data/Clothes list and overlays saved unlock and trial
 * flags from EncryptedPlayerPrefs. On first launch, when FirstClothes is 0, InitPlayerInfoData
 * seeds those keys. Outfits without a cost start unlocked, and only outfits with isDefaultTrial 1
 * start as not yet tried.
 */
using System.Collections.Generic;
using DKPro;

public class ClothesModel : BaseModel
{
	public ClothesModel() : base(typeof(ClothesModel))
	{
	}

	public override void InitModelData()
	{
		base.InitModelData();
		List<DKClothes> list = SerializeUtil.DeSerializeList<DKClothes>("Data/Clothes");
		if (EncryptedPlayerPrefs.GetInt("FirstClothes", 0) == 0)
		{
			this.InitPlayerInfoData(list);
			EncryptedPlayerPrefs.SetInt("FirstClothes", 1);
		}
		for (int i = 0; i < list.Count; i++)
		{
			list[i].isUnlock = EncryptedPlayerPrefs.GetInt("xyy2_Clothes_Headxyy2_Clothes_IsUnlock" + list[i].id, 0);
			list[i].isTrial = EncryptedPlayerPrefs.GetInt("xyy2_Clothes_Headxyy2_Clothes_IsTrial" + list[i].id, 0);
		}
		base.SetList<DKClothes>(list);
	}

	private void InitPlayerInfoData(List<DKClothes> baseList)
	{
		for (int i = 0; i < baseList.Count; i++)
		{
			int value = 0;
			if (baseList[i].cost == null)
			{
				value = 1;
			}
			EncryptedPlayerPrefs.SetInt("xyy2_Clothes_Headxyy2_Clothes_IsUnlock" + baseList[i].id, value);
			EncryptedPlayerPrefs.SetInt("xyy2_Clothes_Headxyy2_Clothes_IsTrial" + baseList[i].id, (baseList[i].isDefaultTrial == 1) ? 0 : 1);
		}
	}
}
