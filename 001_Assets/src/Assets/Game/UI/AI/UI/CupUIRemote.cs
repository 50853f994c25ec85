/*
 * Cup view contract: set the main UI by rank group, and the best view by scale.
 */
using UnityEngine;

interface CupUIRemote {
    void SetCupMainUI(string rankGroup);
    void SetBestView(Vector3 scale);
}
