/*
 * Forwards drag and click events from a pet icon to the UI_Control_ScrollFlow assigned through
 * ScrollFlow, so the flow scrolls as if it were dragged directly.
 */
using lanrivio;
using UnityEngine;
using UnityEngine.EventSystems;

public class DragChangePet : MonoBehaviour, IDragHandler, IBeginDragHandler, IEndDragHandler, IPointerClickHandler
{
    private UI_Control_ScrollFlow scrollFlow;
    private Vector2 start;

    public UI_Control_ScrollFlow ScrollFlow { get { return scrollFlow; } set { this.scrollFlow = value; } }

    public void OnBeginDrag(PointerEventData eventData)
    {
        ScrollFlow.OnBeginDrag(eventData);
    }

    public void OnDrag(PointerEventData eventData)
    {
        ScrollFlow.OnDrag(eventData);
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        ScrollFlow.OnEndDrag(eventData);

        // Invoke calls updatePetModelInSkillview by name 0.2 seconds after the drag ends.
        Invoke("updatePetModelInSkillview",0.2f);
    }

    void updatePetModelInSkillview()
    {
        // as gives null when the current item is not a PetIconPrefab, and reading _model on it
        // then throws.
        var heroPrefab = ScrollFlow.Current._heroPrefab as PetIconPrefab;
        DKPro.DKPet model = heroPrefab._model;
    }
    public void OnPointerClick(PointerEventData eventData)
    {
        ScrollFlow.OnPointerClick(eventData);
    }
}
