/*
 * Keeps a list of FuBen wall colliders off when enabled, then turns all of them on in the first
 * FixedUpdate where InGameScript reports the player in a FuBen. bDetected makes this one-shot per
 * enable, and a null list is skipped.
 */
using UnityEngine;
using System.Collections.Generic;
namespace lanrivio
{
	public class FuBenWallColliderController : MonoBehaviour {

		public List<Transform> tWallColliderList = null;
		private bool bDetected = false;

		// Use this for initialization
		void OnEnable () {
			bDetected = false;
			if (tWallColliderList != null) {
				for (int i = 0; i < tWallColliderList.Count; i++) {
					tWallColliderList [i].gameObject.SetActive (false);
				}
			}
		}

		void FixedUpdate()
		{
			if(!bDetected && InGameScript.GetInstance().GetBInFuBen())
			{
				bDetected = true;
				if (tWallColliderList != null) {
					for (int i = 0; i < tWallColliderList.Count; i++) {
						tWallColliderList [i].gameObject.SetActive (true);
					}
				}
			}
		}

	}

}
