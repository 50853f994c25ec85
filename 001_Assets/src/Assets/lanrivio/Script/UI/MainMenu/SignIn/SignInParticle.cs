/*
 * Sets a renderer's material texture to the icon of a prize object. ChangeTextureByObjectId takes
 * the object's category from its id divided by 1000000 and gets the icon name from the use-item or
 * clothes controller. ChangeTexture then finds the inspector-assigned L_TextureModel with that
 * name and applies its texture as _MainTex.
 */
using UnityEngine;
using System;

public class SignInParticle : MonoBehaviour {

    public Renderer mainRender;
    public L_TextureModel[] itemsTexture;

    public void ChangeTextureByObjectId (int id) {

        // Integer division; example: id 2000601 gives 2 as the IdType value.
        var idtype = (MyParameter.IdType)(id/1000000);
        // SMS ids and unlisted types keep this name, so only a texture entry named icon can match
        // them.
        string imgname = "icon";
        switch (idtype)
        {
            case MyParameter.IdType.UseItem:
                DKPro.DKUseItem dKUseItem = Facade.getInstance().GetModule<UseItemController>().getUseItemById(id);
                imgname = dKUseItem.icon;
                break;
            case MyParameter.IdType.SMS:
                break;
            case MyParameter.IdType.Clothes:
			    DKPro.DKClothes dKClothes=Facade.getInstance().GetModule<ClothesController>().getModelById(id);
                imgname = dKClothes.icon;
                break;
        }
        ChangeTexture(imgname);
    }

    public void ChangeTexture (string nameT) {
        
        // There is no break, so with duplicate names the last match is applied; no match leaves
        // the texture unchanged. Reading material gives this renderer its own material instance.
        for (int i = 0; i < itemsTexture.Length; i++)
        {
            if (itemsTexture[i].TextureName.Equals(nameT))
            {
                mainRender.material.SetTexture("_MainTex",itemsTexture[i].TextureValue);
            }
        }
    }

    void OnDestory()
    {
        if (itemsTexture  != null && itemsTexture.Length > 0)
        {
            for (int i = 0; i < itemsTexture.Length; i++)
            {
                itemsTexture[i].TextureValue = null;
                itemsTexture[i] = null;
            }
            itemsTexture = null;
        }
    }
}

/// <summary>
/// Pairs a name with a texture so the inspector can list the icons ChangeTexture looks up.
/// </summary>
[Serializable]
public class L_TextureModel
{
    public string TextureName;
    public Texture TextureValue;
}
