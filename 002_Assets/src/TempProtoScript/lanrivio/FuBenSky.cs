/*
 * Lays sky segments 50 units apart along z to cover a FuBen of GetFuBenLength tiles and moves a
 * camera mask with the camera. The first InitData spawns segments through a coroutine, one every
 * 0.2 seconds. Later calls add or destroy segments to match a new length. The end sky always ends
 * up at length minus 50, and Update hides the mask once it passes the end sky.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace lanrivio
{

	public class FuBenSky : MonoBehaviour {

		public GameObject sky = null;
		public GameObject endSky = null;
		public int typeId = 0;
		public int length = 300;
        public GameObject cameraMask = null;
		private bool bFinish = false;
		private int iTotal = 0;
		private List<GameObject> skyList = new List<GameObject> ();
        private bool bCameraMaskFlag = false;
        

		public void InitData()
        {
			// For example, 7 tiles give (7 - 1) * 50 = 300, so length / 50 is 6.
			length = (MapController.GetInstance().GetFuBenLength() - 1) * 50;
            bCameraMaskFlag = false;
            cameraMask.SetActive(true);
			// iTotal stays 0 until CreateSky finishes, and bFinish keeps a finished build from
			// starting again.
			if (iTotal == 0) {
				sky.SetActive (true);
				endSky.SetActive (true);
				if(!bFinish)
					StartCoroutine ("CreateSky");
			}

			else {
				if (length / 50 > iTotal ) {
					// For example, iTotal 6 and a new length of 400 add 2 clones at offsets 250
					// and 300, and the end sky moves to 350.
					for (int i = 0; i < length / 50 - iTotal; i++) {
						GameObject o = (GameObject)Instantiate (sky);
						o.transform.parent = sky.transform.parent;
						o.transform.localEulerAngles = sky.transform.localEulerAngles;
						o.transform.position = transform.position + new Vector3 (0f, 0f, (iTotal - 1 + i) * 50);
						o.SetActive (true);
						skyList.Add (o);
					}
					endSky.transform.position = transform.position + new Vector3 (0, 0, length - 50);

				} else if (length / 50 < iTotal ) {
					endSky.transform.position = transform.position + new Vector3 (0, 0, length - 50);
					// Destroys clones from index length / 50 - 2 onward; Destroy takes effect
					// later, so the next loop removes the entries that now compare equal to null.
					for (int i = length / 50 - 2; i < skyList.Count; i++) {
						Destroy (skyList [i]);
					}

					for (int i = 0 ; i < skyList.Count ; i++) {
						if (skyList [i] == null) {
							skyList.RemoveAt (i);
						}
					}

				}
                // Records the new segment count and lets the mask start following the camera
                // again.
                iTotal = length / 50;
                bCameraMaskFlag = true;
			}
		}

		IEnumerator CreateSky(){
			// Builds length / 50 - 2 clones; for length 300 that is 4 clones at 50 to 200, with
			// the end sky at 250.
			for (int i = 0; i < length / 50 - 2; i++) {
				GameObject o = (GameObject)Instantiate (sky);
				o.transform.parent = sky.transform.parent;
				o.transform.localEulerAngles = sky.transform.localEulerAngles;
				o.transform.position = transform.position + new Vector3 (0f, 0f, (i + 1) * 50);
				o.SetActive (true);
				skyList.Add (o);
				yield return new WaitForSeconds (0.2f);
			}

			iTotal = length / 50;
			endSky.transform.position = transform.position + new Vector3 (0, 0, length - 50);
            bFinish = true;
            bCameraMaskFlag = true;
			yield return new WaitForSeconds (0.2f);
		}

        void Update()
        {

            // Holds the mask 45 units ahead of the camera, but only after the segments are placed.
            if (bCameraMaskFlag)
                cameraMask.transform.position = new Vector3(cameraMask.transform.position.x, cameraMask.transform.position.y, CameraController.GetInstance().transform.position.z + 45.0f);

            // Once the mask passes the end sky it is hidden, and it stays hidden until the next
            // InitData.
            if (cameraMask.transform.position.z > endSky.transform.position.z)
            {
                bCameraMaskFlag = false;
                cameraMask.SetActive(false);
            }
        }

		void OnDisable(){
			// Stops a partly built row; the clones already made stay in skyList.
			StopCoroutine ("CreateSky");
		}

	}
}
