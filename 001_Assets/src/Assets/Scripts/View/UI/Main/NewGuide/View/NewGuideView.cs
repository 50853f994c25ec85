/*
 * Guide view contract that shows dialog text with a right, left, up, down or no arrow, closes the
 * UI, and inherits GuideSetRemote.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

interface NewGuideViewRemote : GuideSetRemote {
    void SetRightArrow(string dialogContent);
    void SetLeftArrow(string dialogContent);
    void SetUpArrow(string dialogContent);
    void SetDownArrow(string dialogContent);
    void SetNoArrow(string dialogContent);
    void CloseUI();
}
