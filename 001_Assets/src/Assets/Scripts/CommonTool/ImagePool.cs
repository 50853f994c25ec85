/*
 * Keeps a list of icon-name and sprite pairs that other code can query by name or by object id,
 * reached through a static instance set in Awake. Because of ExecuteInEditMode, the editor can
 * call LoadCards, AddNew, Remove and PaiXu on it to fill and maintain that list from a Resources
 * folder.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using DKPro;
[ExecuteInEditMode]
public class ImagePool : MonoBehaviour {
    /// <summary>
    /// The placeholder text also acts as the "no path entered" marker that LoadCards checks for and
    /// puts back.
    /// </summary>
    public string road = "PLAEASE ENTER THE PATH";
    public string newKey = string.Empty;
    public List<MyImage> myImages = new List<MyImage>();
    static ImagePool instance = null;
    public static ImagePool GetInstance()
    {
        return instance;
    }
    void Awake()
    {
        // With ExecuteInEditMode this runs in the editor as well, so the instance exists outside
        // play mode too.
        instance = this;
    }

    public Sprite GetImageByKey(string id)
    { 
        // A linear search that returns the first entry with a matching name; it logs the miss and
        // returns null when nothing matches.
        for(int i=0;i<myImages.Count;i++)
        {
            if (myImages[i].iconName == id||myImages[i].iconName.Equals(id))
            {
                return myImages[i].imageSprite;
            }
        }
        HDebug.Log("no image where id="+id);
        return null;
    }
    public Sprite GetImageByObjectId(int id)
    {
        // Uses the same id-to-icon mapping as ChangeImageUtil.ChangeImageByObjectId, then looks
        // the name up in this pool instead of toggling images.
        MyParameter.IdType idType = (MyParameter.IdType)(id / 1000000);
        string keyOfImage = "icon";
        switch (idType)
        {
            case MyParameter.IdType.UseItem:
                DKUseItem useItem = Facade.getInstance().GetModule<UseItemController>().getUseItemById(id);
                keyOfImage = useItem.icon;
                break;
            case MyParameter.IdType.SMS:
                break;
            case MyParameter.IdType.Clothes:
                DKClothes clothes = Facade.getInstance().GetModule<ClothesController>().getModelById(id);
                keyOfImage = clothes.icon;
                break;
        }
        return GetImageByKey(keyOfImage);
    }
    public void LoadCards()
    {
        if (road.Equals("PLAEASE ENTER THE PATH"))
            return;
        //load all icons from the pass to array
        Sprite[] sprites=null;
        // Resources.LoadAll takes a path relative to a Resources folder and returns every Sprite
        // found there. They are appended to myImages with no check against names already in the
        // list.
        Object[] s = Resources.LoadAll(road, typeof(Sprite));
        int CardNum = s.Length;
        sprites = new Sprite[CardNum];
        for (int i = 0; i < CardNum; i++)
        {
            sprites[i] = s[i] as Sprite;
            MyImage img = new MyImage();
            img.iconName = sprites[i].name;
            img.imageSprite = sprites[i] as Sprite;
            myImages.Add(img);
        }
        //reset the path to empty
        road = "PLAEASE ENTER THE PATH";

    }
    /// <summary>
    /// Adds an entry with a name but no sprite, which is then assigned by hand; an empty or null
    /// newKey adds nothing.
    /// </summary>
    public void AddNew()
    {
        if (newKey != null && newKey.Length > 0)
        {
            MyImage mImage = new MyImage();
            mImage.iconName = newKey;
            myImages.Add(mImage);
            newKey = string.Empty;
        }
    }
    public void Remove(int index)
    {
        // Indexes at or past Count are ignored.
        if (index < myImages.Count)
        {
            myImages.RemoveAt(index);
        }
    }
    public void PaiXu()
    {
        // OrderBy builds a new list sorted by iconName, and that list replaces the field.
        myImages = myImages.OrderBy(s => s.iconName).ToList();
    }

}

[System.Serializable]
public class MyImage
{
    public string iconName;
    public Sprite imageSprite;
}
