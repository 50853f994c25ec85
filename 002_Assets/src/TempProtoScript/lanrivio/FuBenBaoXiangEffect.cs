/*
 * Floats an effect toward x -5 and y 14 while it keeps the player's z, and pulses its scale; the
 * effect freezes while the game is paused.
 */
using UnityEngine;

namespace lanrivio
{
	public class FuBenBaoXiangEffect : MonoBehaviour {
		private float fPingPong = 0.0f;

		// Update is called once per frame
		void Update () {
			if (InGameScript.GetInstance ().IsGamePaused ())
				return;

			// The result swings between -0.25 and 0.25, so the scale pulses between 0.75 and 1.25.
			fPingPong = (Mathf.PingPong (Time.time * 5, 1) - 0.5f) * 0.5f;

			transform.position = new Vector3 (Mathf.Lerp (transform.position.x, -5.0f, Time.deltaTime * 0.5f), Mathf.Lerp (transform.position.y, 14.0f, Time.deltaTime * 0.5f), PlayerController.GetInstance ().GetPlayerPositon ().z);
			transform.localScale = new Vector3 (1 + fPingPong, 1 + fPingPong, 1 + fPingPong);
		}
	}


}
