/*
 * Friend message view contract for updating, destroying old entries and generating new ones, on
 * top of the inherited stub members.
 */
using UnityEngine;

interface PopFriendsMessageRemote : PopViewOfFriends.PopViewOfFriends_StubRemote {
    void UpdateUI();
    void DestoryOld();
    void GenerateNew();
}
