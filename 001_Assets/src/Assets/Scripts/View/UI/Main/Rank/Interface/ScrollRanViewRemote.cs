/*
 * Scroll contract that handles drag end and can update, destroy old rank entries and generate new
 * ones.
 */
using UnityEngine.EventSystems;

interface ScrollRanViewRemote : IEventSystemHandler, IEndDragHandler {
    void UpdateRank();
    void DestoryOldRank();
    void GenerateRank();
}
