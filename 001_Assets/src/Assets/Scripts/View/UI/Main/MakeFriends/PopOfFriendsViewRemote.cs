/*
 * Friend view contract for opening and closing panels; every Close method takes a GameObject, and
 * GetTargetFriend returns the chosen DKSocialPlayer.
 */
using UnityEngine;

interface PopViewOfFriendsRemote {
    void OpenFriendMessage();
    void CloseFriendMessage(GameObject go);
    void OpenMakeFriends();
    void CloseMakeFriends(GameObject go);
    void OpenFriendsAction(DKSocialPlayer afriend);
    void OpenRemoveFriends();
    void OpenSendGift();
    void CloseSendGift(GameObject go);

    DKSocialPlayer GetTargetFriend();
}
