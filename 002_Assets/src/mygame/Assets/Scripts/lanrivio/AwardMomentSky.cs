/*
 * Pins a sky object 140 units ahead of the player in z after each enable, and stops once it has
 * passed 100 beyond its starting z. As the player then passes it, the door opens and xuanwo is
 * hidden, each once per enable.
 */
using UnityEngine;

namespace lanrivio
{
    public class AwardMomentSky : MonoBehaviour
    {
        public DoorEffect2 doorEffect2;
        public Transform xuanwo;

        bool bUpdate = false;
        bool bChangeDoor = false;
        bool bChangeXuanWo = false;
        float startPosZ = 0;

        void OnEnable()
        {
            bUpdate = true;
            doorEffect2.ViewDoor();
            bChangeDoor = false;
            bChangeXuanWo = false;
            startPosZ = transform.position.z;
        }

        void Update()
        {
            if (bUpdate)
            {
                // The check runs before the move: with a start z of 0, a player at -39 places the
                // object at 101, and the next frame ends the following.
                if (transform.position.z > startPosZ+100)
                {
                    bUpdate = false;
                    return;
                }
                transform.position = new Vector3(transform.position.x, transform.position.y, PlayerController.GetInstance().GetPlayerPositon().z + 140.0f);
            }

            // The -5+5 cancels out, so xuanwo hides once the player is more than 0.5 past the
            // object.
            if (!bChangeXuanWo && transform.position.z - 5+5+0.5f< PlayerController.GetInstance().GetPlayerPositon().z)
            {
                bChangeXuanWo = true;
                xuanwo.gameObject.SetActive(false);
            }

            if (!bChangeDoor && transform.position.z - 5+5 < PlayerController.GetInstance().GetPlayerPositon().z)
            {
                bChangeDoor = true;
                doorEffect2.OpenDoor();
            }
        }
    }
}
