using UnityEngine;

/// <summary>
/// UI_Control_ScrollFlow 里的一项，指向该项上的列表条目
/// </summary>
public class UI_Control_ScrollFlow_Item : MonoBehaviour
{
    [HideInInspector]
    public BaseScrollPrefabView _heroPrefab;
}
