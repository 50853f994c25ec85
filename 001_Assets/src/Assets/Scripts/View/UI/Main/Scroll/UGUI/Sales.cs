/*
 * Serializable struct pairing a UGUI Image and Text; as a field of a component, Unity shows it in
 * the Inspector.
 */
using System;
using UnityEngine.UI;

[Serializable]
public struct Sales
{
    public Image salePic;
    public Text saleDesc;
}
