using UnityEngine;

/// <summary>
/// One row of the basic item (power-up) skills list in UpgradeSkillsPop; the pop sets the item it shows.
/// </summary>
public class BasicItemSkillsPrefab : MonoBehaviour
{
    public BasicItemIcon basicItemIcon;
}
