/*
 * On each enable, clears earlier models and lists the names of the show arguments that are known
 * clothes or pet ids, joined with an ideographic comma. It spawns a model for the first argument
 * only. A clothes id gives a hero model in those clothes and any other id is tried as a pet; the
 * model is parented, centered, scaled to one and turned 180 degrees around y. Closing only hides
 * the window.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 解锁展示（WindowID_UnlockShowView）：参数是刚解锁的服装 id（一次可以是两件）或宠物 id，
/// 显示它们的名字和第一件的模型
/// </summary>
public class UnlockShowView : UIBaseWindow
{
    public Text nameText;
    public Transform modelParent;
    public GameObject closeBtn;

    public override void InitWindowOnStart()
    {
        base.InitWindowOnStart();
        EventTriggerListener.Get(closeBtn).onClick += CloseEvent;
    }

    public override void InitWindowOnEnable()
    {
        base.InitWindowOnEnable();
        ShowUnlocked();
    }

    void ShowUnlocked()
    {
        // Destroy is deferred to the end of the frame, so the children stay in place while this
        // loop walks them.
        foreach (Transform child in modelParent)
        {
            Destroy(child.gameObject);
        }
        if (ShowArgs == null || ShowArgs.Length <= 0)
        {
            return;
        }
        List<string> names = new List<string>();
        foreach (object arg in ShowArgs)
        {
            // Each argument is parsed from its text, so a non-numeric argument throws here.
            int id = int.Parse(arg.ToString());
            ClothesIcon clothes = HeroLoader.GetClothesIconByClothesId(id);
            PetIcon pet = HeroLoader.GetPetIconByPetId(id);
            // Clothes win when an id is found in both tables; an id in neither adds no name.
            if (clothes != null)
            {
                names.Add(clothes.name);
            }
            else if (pet != null)
            {
                names.Add(pet.name);
            }
        }
        nameText.text = string.Join("、", names.ToArray());
        ShowModel(int.Parse(ShowArgs[0].ToString()));
    }

    void ShowModel(int id)
    {
        Transform model = null;
        if (HeroLoader.IsContainClothesId(id))
        {
            HeroInfo hero = HeroLoader.CreateUIHeroByClothesId(id);
            if (hero != null)
            {
                model = hero.transform;
            }
        }
        else
        {
            // Any id not in the clothes table is treated as a pet; a null result leaves no model
            // shown.
            model = HeroLoader.CreateUIPetByPetId(id);
        }
        if (model == null)
        {
            return;
        }
        model.SetParent(modelParent);
        model.localPosition = Vector3.zero;
        model.localScale = Vector3.one;
        model.localEulerAngles = new Vector3(0f, 180f, 0f);
        model.gameObject.SetActive(true);
    }

    void CloseEvent(GameObject go)
    {
        HideWindow();
    }
}
