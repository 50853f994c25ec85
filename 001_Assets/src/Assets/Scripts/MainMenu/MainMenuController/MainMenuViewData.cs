/*
 * Declares an empty view-data subclass and a button whose two child objects are always shown
 * exclusively.
 */
using LitJson;
using UnityEngine;

public class MainMenuViewData : ViewBaseData 
{
}

public class MySButton : MyButton
{
    [Space(30)]
    public GameObject objA;
    public GameObject objB;

    public void ShowA(bool flag)
    {
        objA.SetActive(flag);
        objB.SetActive(!flag);
    }
    public void ShowB(bool flag)
    {
        objA.SetActive(!flag);
        objB.SetActive(flag);
    }
}
