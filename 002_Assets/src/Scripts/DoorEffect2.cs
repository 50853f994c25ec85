/*
 * Door fade for two background layers. ViewDoor resets both shared materials to opaque white.
 * OpenDoor starts a fade whose rate is fDeactiveSpeed times the player's speed read at that
 * moment, and FixedUpdate lowers the alpha each step until it drops below zero. OpenDoor relies on
 * ViewDoor having fetched the materials first.
 */
using UnityEngine;
using System.Collections;

namespace lanrivio
{
    public class DoorEffect2 : MonoBehaviour
    {
        public Transform bg;
        public Transform bg2;

        /// <summary>
        /// Shared materials, so the fade shows on every renderer using them.
        /// </summary>
        private Material bgMaterial;
        private Material bgMaterial2;

        private float fSpeed;
        public float fDeactiveSpeed = 0.12f;

        private float fb = 1.0f;

        private bool bDeactiveFlag = false;

        public void ViewDoor()
        {
            this.SetMaterial();
        }

        public void OpenDoor()
        {
            this.fb = 1.0f;
            this.bDeactiveFlag = true;
            // Speed is sampled once for the whole fade.
            this.fSpeed = PlayerController.GetInstance().GetRealSpeed();
        }

        void FixedUpdate()
        {
          

            if (this.bDeactiveFlag == true)
            {
                this.DeactiveDoor();
            }
        }
        private void SetMaterial()
        {
            this.bgMaterial = this.bg.GetComponent<MeshRenderer>().sharedMaterial;
            this.bgMaterial2 = this.bg2.GetComponent<MeshRenderer>().sharedMaterial;
            this.bgMaterial.SetColor("_Color", new Color(1.0f, 1.0f, 1.0f, 1.0f));
            this.bgMaterial2.SetColor("_Color", new Color(1.0f, 1.0f, 1.0f, 1.0f));
        }

        IEnumerator DeactiveDoorIEnumerator()
        {
            float fSpeed = PlayerController.GetInstance().GetRealSpeed();
            yield return null;

            float fb = 1.0f;

            while (true)
            {
                yield return 1;

                fb -= this.fDeactiveSpeed * fSpeed;

                if (fb < 0)
                {
                    break;
                }

                this.bgMaterial.SetColor("_Color", new Color(1.0f, 1.0f, 1.0f, fb));
                this.bgMaterial2.SetColor("_Color", new Color(1.0f, 1.0f, 1.0f, fb));
            }
            yield return null;
        }

        private void DeactiveDoor()
        {
            // With speed 1 and 0.12 per step, the alpha is 0.04 after 8 steps and the fade stops
            // on the 9th. A speed of zero or below never ends it.
            this.fb -= this.fDeactiveSpeed * this.fSpeed;

            this.bgMaterial.SetColor("_Color", new Color(1.0f, 1.0f, 1.0f, this.fb));
            this.bgMaterial2.SetColor("_Color", new Color(1.0f, 1.0f, 1.0f, this.fb));

            if (this.fb < 0)
            {
                this.bDeactiveFlag = false;
            }
        }
    }
}
