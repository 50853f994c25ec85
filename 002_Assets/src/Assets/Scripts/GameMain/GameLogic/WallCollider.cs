/*
 * Turns a collision with a wall into a player stumble. Start fetches the player, front collider
 * and game-script singletons and switches the flag on; Activate and Deactivate toggle it
 * afterwards.
 */
using UnityEngine;

namespace lanrivio
{
    public class WallCollider : MonoBehaviour
    {
        static WallCollider _instance;

        private PlayerController playerController;
        private FrontCollider frontCollider;
        private InGameScript inGameScript;
        private bool bWallColliderFlag = false;

        public static WallCollider GetInstance()
        {
            return _instance;
        }

        void Awake()
        {
            _instance = this;
        }

        // Use this for initialization
        void Start()
        {
            bWallColliderFlag = true;
            playerController = PlayerController.GetInstance();
            frontCollider = FrontCollider.GetInstance();
            inGameScript = InGameScript.GetInstance();
        }

        /// <summary>
        /// Collisions are ignored while player HP is zero or the flag is off. Otherwise the front
        /// collider is deactivated first, then the player's wall-collision and stumble handlers run
        /// in that order.
        /// </summary>
        void OnCollisionEnter(Collision collision)
        {
            if (inGameScript.IsPlayerHPZero())
            {
                return; //血量为0时，什么也不会碰到
            }

            if (bWallColliderFlag)
            {		
                frontCollider.DeactivateFrontCollider();
                playerController.CollisionWall();
                playerController.ProcessStumble();
            }
        }

        public bool IsWallColliderActive()
        {
            return bWallColliderFlag;
        }

        public void ActivateWallCollider()
        {
            bWallColliderFlag = true;
        }

        public void DeactivateWallCollider()
        {
            bWallColliderFlag = false;
        }


    }
}
