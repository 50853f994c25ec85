/*
 * Falling obstacle. On enable it is moved 1000 units above its placed position. Once its z comes
 * within triggerDistance ahead of the player's z, it jumps to 20 units above the start and falls
 * with growing speed. When it reaches the start height it snaps there, shakes the camera and plays
 * the ground particle effect. The landing sound is scheduled for 1.34 seconds after the drop
 * starts, whatever the actual landing time.
 */
using UnityEngine;

namespace lanrivio {
	public class ItemDropStone : ItemObstruction {

		Vector3 storeStartPos;
		
		public ParticleSystem diLieParticleEffect;
		
		public float triggerDistance = 50f;
		public float fAccelerate = 0.01f;   //加速度
		private float fDropSpeed = 0f;
		
		private Vector3 dropPosition = new Vector3(0, 20, 0);
		private bool bDrop = false;
		private bool bStartMove = false;
		
		public ItemDropStone ()
		{
		}
		 
		public override void DoOnEnable() {
			base.DoOnEnable();
			bStartMove = false;
			bDrop = false;
			fDropSpeed = 0f;
			// The placed position is saved before the upward move, so landing and the drop start
			// can both refer to it.
			storeStartPos = transform.position;
			transform.position += new Vector3(0, 1000, 0);
		}
		
		public override void DoUpdate() {
			base.DoUpdate();
			if(!bDrop && transform.position.z < tPlayerPosition.z + triggerDistance) {
				bDrop = true;
				bStartMove = true;
				transform.position = storeStartPos + dropPosition;
				Invoke("playOnGroundSound", 1.34f);
			}
			if(bStartMove) {
				// The fall holds while bPause is set, unless bHPZero is also set.
				if(bPause && !bHPZero) {
					
				}else {
					DropDown();
				}
			}
		}
		
		private void playOnGroundSound() {
			AudioController.Instance.PlayEffect(new int[]{13000117});
			
		}
		
		private void DropDown() {
			fDropSpeed += fAccelerate;
			// Speed grows by fAccelerate each update, so step n moves n × fAccelerate ×
			// playerRunSpeed; for example, with 0.01 and a run speed of 1, the third step moves
			// 0.03.
			transform.position += new Vector3(0f, -fDropSpeed * playerRunSpeed, 0f);
			if(transform.position.y < storeStartPos.y) {  //落地
				transform.position = storeStartPos;
				bStartMove = false;
				CameraController.GetInstance().SetCameraShakeImpulseValue(1);
				diLieParticleEffect.gameObject.SetActive(true);
				diLieParticleEffect.Play();
			}
		}
		
		public override void DoOnDisable() {
			base.DoOnDisable();
		}
		
	}
}
