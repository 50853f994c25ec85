/*
 * Turns hits on the player's front collider into game outcomes: death, a harmless hit while a
 * skill or award moment protects the player, or an ordinary obstacle crash. Awake publishes the
 * static instance and Start caches the other singletons, so OnCollisionEnter depends on Start
 * having run. Each unpaused hit records its layer on the player controller and then takes the
 * first matching branch in priority order. Other scripts can switch off the ordinary crash branch
 * with DeactivateFrontCollider.
 */
using UnityEngine;

namespace lanrivio
{
	public class FrontCollider : MonoBehaviour {
		/// <summary>
		/// Set in Awake, so GetInstance returns null before any FrontCollider wakes, and the last
		/// one to wake replaces earlier ones.
		/// </summary>
		private static FrontCollider _instance;
		private InGameScript inGameScript = null;
		private SkillController skillController = null;
		private CameraController cameraController = null;
		private PlayerController playerController = null;
		private Item item = null;
		/// <summary>
		/// Gates only the unprotected crash at the end of OnCollisionEnter; the WuDi, HuDun and
		/// award branches run whatever its value.
		/// </summary>
		private bool bFrontColliderFlag = false;

		/// <summary>
		/// Layer of the latest unpaused collision, read back through GetLayer.
		/// </summary>
		private int layer = 0;

		public static FrontCollider GetInstance()
		{
			return _instance;
		}

		void Awake()
		{
			_instance = this;
		}

		void Start(){
			bFrontColliderFlag = true;
			inGameScript = InGameScript.GetInstance ();
			skillController = SkillController.GetInstance ();
			cameraController = CameraController.GetInstance ();
			playerController = PlayerController.GetInstance ();
		}

		void OnCollisionEnter(Collision collision){
			// Paused hits return before the layer is stored, so GetLayer keeps the previous value.
			if (inGameScript.IsGamePaused ())
				return;

			layer = collision.transform.gameObject.layer;
			playerController.SetCollisionLayer (layer);
			// This check runs before every protection branch, so WuDi, HuDun and the award moment
			// do not save the player from layer 13 or a guide tile session.
			if (layer == 13 || PlayerSession.GetInstance().IsGuideTile == true) {
				inGameScript.CollidedWithDeathWall ();
				return;
			}
            /******
			 * 无敌或护盾
			 * *************/
            if (skillController.GetWuDiReleaseStatus())
            {
                if (FindItem(collision) != null)
                {
                    FindItem(collision).CollisionItemObtruct();
                    // The effect sits 0.05 up and ten times the real speed ahead in z; for
                    // example, speed 0.5 places it 5 units ahead.
                    EffectController.GetInstance().PlayAttackEffect(transform.position + new Vector3(0.0f, 0.05f, playerController.GetRealSpeed() * 10.0f));
                }
                cameraController.SetCameraShakeImpulseValue(1);
                return;
            }
            else if (skillController.GetHuDunReleaseStatus())
            {
                // The shield is used up by this one hit, and no attack effect plays, unlike the
                // WuDi branch.
                skillController.SetHuDunFadeAway();
                if (FindItem(collision) != null)
                    FindItem(collision).CollisionItemObtruct();
                cameraController.SetCameraShakeImpulseValue(1);
                return;
            }
            else if (playerController.GetBInAwardMoment())
            {
                // In the award moment the obstacle is cleared without a camera shake.
                if (FindItem(collision) != null)
                    FindItem(collision).CollisionItemObtruct();
                return;
            }

			// Reached only when no protection branch returned.
			if (bFrontColliderFlag) {
				if (layer == 13) {
                    inGameScript.CollidedWithDeathWall();
					return;
				}

                if (FindItem(collision) != null)
                    FindItem(collision).CollisionItemObtruct();

				// Crash sequence: report the obstacle, turn off the wall collider, then make the
				// player stumble.
				inGameScript.CollidedWithObstacle ();
				WallCollider.GetInstance ().DeactivateWallCollider ();
				playerController.ProcessStumble ();
			}

		}

		/// <summary>
		/// Searches the parent and up to three further ancestors of the hit transform, nearest
		/// first, for an Item; the hit transform itself is not checked, and null comes back when
		/// none of the four levels has one.
		/// </summary>
		private Item FindItem(Collision collision) 
        {
            // Cleared first so a miss does not return the item from an earlier call.
            item = null;
            if (collision.transform.parent != null && collision.transform.parent.GetComponent<Item>() != null)
            {
                item = collision.transform.parent.GetComponent<Item>();
            }
            else if (collision.transform.parent != null && collision.transform.parent.parent != null && collision.transform.parent.parent.GetComponent<Item>() != null)
            {
                item = collision.transform.parent.parent.GetComponent<Item>();
            }
            else if (collision.transform.parent != null && collision.transform.parent.parent != null && collision.transform.parent.parent.parent != null && collision.transform.parent.parent.parent.GetComponent<Item>() != null)
            {
                item = collision.transform.parent.parent.parent.GetComponent<Item>();
            }
            else if (collision.transform.parent != null && collision.transform.parent.parent != null && collision.transform.parent.parent.parent != null && collision.transform.parent.parent.parent.parent != null && collision.transform.parent.parent.parent.parent.GetComponent<Item>() != null)
            {
                item = collision.transform.parent.parent.parent.parent.GetComponent<Item>();
            }
			return item;	
		}

		public bool isFrontColliderActive()
		{
			return bFrontColliderFlag;
		}

		public void ActivateFrontCollider() {
			bFrontColliderFlag = true;
		}
		public void DeactivateFrontCollider() {
			bFrontColliderFlag = false;
		}
		public int GetLayer() {
			return layer;
		}

	}

}
