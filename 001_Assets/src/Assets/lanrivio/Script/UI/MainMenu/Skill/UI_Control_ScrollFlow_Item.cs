/*
 * Lets a clicked entry make itself current on the UI_Control_ScrollFlow of its direct parent, but
 * only when the entry is in that flow's collected Items and is not already current.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// UI_Control_ScrollFlow 里的一项，指向该项上的列表条目；点中它就成为当前项
/// </summary>
public class UI_Control_ScrollFlow_Item : MonoBehaviour, IPointerClickHandler
{
    [HideInInspector]
    public BaseScrollPrefabView _heroPrefab;

    public void OnPointerClick(PointerEventData eventData)
    {
        UI_Control_ScrollFlow flow = transform.parent == null ? null : transform.parent.GetComponent<UI_Control_ScrollFlow>();
        if (flow != null && flow.Current != this && flow.Items.Contains(this))
        {
            flow.Current = this;
        }
    }
}
