/*
 * Scroll contract that handles drag end and offers UpdateRank and GenerateRank.
 */
using UnityEngine.EventSystems;

interface ScrollRankMostRemote : IEventSystemHandler, IEndDragHandler {
    void UpdateRank();
    void GenerateRank();
}
