/*
 * Contract for a friend scroll: update it, destroy old entries, generate new ones, and create a
 * gift icon GameObject from an integer.
 */
using UnityEngine;

interface ScrollFriendRemote {
    void UpdateScroll();
    void DestoryOldScroll();
    void GenerateScroll();

    GameObject CreateGiftIcon(int giftNo);
}
