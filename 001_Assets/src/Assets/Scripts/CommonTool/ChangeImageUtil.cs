/*
 * Switches a set of child images so that only those whose key matches a requested icon name stay
 * visible. The icon name can be given directly, or looked up from an object id through the
 * Facade's controller modules.
 */
using UnityEngine;
using DKPro;

/// <summary>
/// Marks one selectable image; its key is the name that ChangeImageUtil compares against.
/// </summary>
public class ChangeImagePre : MonoBehaviour {
    public string key=string.Empty;
}
public class ChangeImageUtil : MonoBehaviour {
    public ChangeImagePre[] images;

    public void ChangeImageByObjectId(int id)
    {
        // Integer division keeps only the digits above the millions place, e.g. 3001234 / 1000000
        // gives 3, and that number is cast to IdType.
        MyParameter.IdType idType = (MyParameter.IdType)(id / 1000000);
        // Stays "icon" for SMS ids and for any id type not listed below.
        string keyOfImage = "icon";
        switch (idType)
        {
            case MyParameter.IdType.UseItem:
                DKUseItem useItem=Facade.getInstance().GetModule<UseItemController>().getUseItemById(id);
                keyOfImage = useItem.icon;
                break;
            case MyParameter.IdType.SMS:
                break;
            case MyParameter.IdType.Clothes:
                DKClothes clothes = Facade.getInstance().GetModule<ClothesController>().getModelById(id);
                keyOfImage = clothes.icon;
                break;
        }
        ChangeImage(keyOfImage);

    }

    public void ChangeImage(string name)
    {
        if(images!=null&&images.Length>0){
            for(int i=0;i<images.Length;i++)
            {
                // Each entry is set on or off on every call, so the previous selection is cleared;
                // zero entries or several entries can end up active, depending on how many keys
                // match.
                images[i].gameObject.SetActive(images[i].key.Equals(name));
            }

        }
    }
}
