/*
 * When this object is disabled beyond z 500, sets its MapTile fSpeed to 0.25.
 */
using UnityEngine;
using DKPro;

namespace lanrivio{
	public class AddSpeedTest:MonoBehaviour{

		void OnDisable () {
			if(this.transform.position.z > 500)
				this.transform.GetComponent<MapTile>().fSpeed = 0.25f;
		}
	}
}
