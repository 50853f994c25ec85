/*
 * Each frame sets z to the player's z plus offset.z, and adds offset.x and offset.y to the
 * object's current x and y. Needs PlayerController's instance by Start.
 */
using UnityEngine;

namespace lanrivio
{
    public class FollowHeroZ : MonoBehaviour
    {
        public Vector3 offset;

        private PlayerController playerController;

        void Start()
        {
            playerController = PlayerController.GetInstance();
        }

        // Update is called once per frame
        void Update()
        {
            transform.position = new Vector3(transform.position.x, transform.position.y, playerController.GetPlayerPositon().z) + offset;
        }
    }
}
