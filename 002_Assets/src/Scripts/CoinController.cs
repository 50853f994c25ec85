/*
 * Pulls a coin toward the player once the player is close and hides it when it reaches the player.
 * Each Update moves first and checks second, so a coin can be hidden on the same frame it is
 * pulled in.
 */
using UnityEngine;

namespace lanrivio
{
    public class CoinController : MonoBehaviour {

        void Update()
        {
            this.MoveItem();
            this.SetActiveFalse();
        }

        private void MoveItem()
        {
            // Attraction starts when the coin is less than 5 units ahead of the player in z,
            // including when it is behind.
            if (this.transform.position.z < PlayerController.GetInstance().tPlayer.position.z + 5.0f)
            {
                // Moves each axis by Time.deltaTime * 8 of the remaining gap per frame, about 0.13
                // at 60 frames per second, so the approach slows as it closes. Lerp clamps at 1,
                // so a frame longer than 0.125 s lands on the player in one step.
                this.transform.position = new Vector3(Mathf.Lerp(this.transform.position.x, PlayerController.GetInstance().tPlayer.position.x, Time.deltaTime * 8.0f),
                    Mathf.Lerp(this.transform.position.y, PlayerController.GetInstance().tPlayer.position.y, Time.deltaTime * 8.0f),
                    Mathf.Lerp(this.transform.position.z, PlayerController.GetInstance().tPlayer.position.z, Time.deltaTime * 8.0f)
                    );
            }
        }      

        private void SetActiveFalse()
        {
            // Deactivates once the coin is less than 0.2 ahead in z, which also covers any coin
            // already behind the player; x and y are not checked.
            if (this.transform.position.z - PlayerController.GetInstance().tPlayer.position.z < 0.2f)
            {
                this.gameObject.SetActive(false);
            }
        }

        void OnDisable()
        {
            CancelInvoke("Update");
        }
    }
}
