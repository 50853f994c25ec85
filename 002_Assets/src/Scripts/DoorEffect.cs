/*
 * Animates a door. ViewDoor resets three shared materials to opaque white and starts spinning the
 * two effect layers in opposite directions. OpenDoor starts a fade in which each FixedUpdate
 * lowers the alpha and grows the second effect layer until the alpha drops below zero. The fade
 * rate scales with the player's speed read at OpenDoor. ViewDoor must run before OpenDoor, because
 * the fade writes to the materials SetMaterial fetches.
 */
using UnityEngine;
using System.Collections;

namespace lanrivio
{
    public class DoorEffect : MonoBehaviour
    {
        public Transform bg;
        public Transform effect1;
        public MeshRenderer effect1MeshRender;
        public Transform effect2;
        public MeshRenderer effect2MeshRender;

        /// <summary>
        /// Shared materials, so colour changes here affect every renderer using them.
        /// </summary>
        private Material bgMaterial;
        private Material effect1Material;
        private Material effect2Material;

        private float fSpeed;
        /// <summary>
        /// Original scale of the second effect, captured on the first SetMaterial and restored on
        /// each later one, which undoes the growth from an earlier fade.
        /// </summary>
        private Vector3 localScaleVec3 = Vector3.zero;
        private bool bReadyEnter = false;

        /// <summary>
        /// Added to the z Euler angle each FixedUpdate; opposite signs spin the two layers against
        /// each other.
        /// </summary>
        public float fEffect1RotateSpeed = 0.15f;
        public float fEffect2RotateSpeed = -0.15f;
        public float fDeactiveSpeed = 0.12f;
        /// <summary>
        /// Scale multiplier per fade step; after 9 steps the layer is about 1.094 times its size.
        /// </summary>
        public float fExpendSpeed = 1.01f;

        private float fa = 1.0f;
        private float fb = 1.0f;

        private bool bDeactiveFlag = false;

        public void ViewDoor()
        {
            this.SetMaterial();
            // Rotation keeps running after the door opens, since nothing clears this flag.
            this.bReadyEnter = true;
        }

        public void OpenDoor()
        {
            this.fa = 1.0f;
            this.fb = 1.0f;
            this.bDeactiveFlag = true;
            // Speed is sampled once, so a speed change during the fade does not alter its rate.
            this.fSpeed = PlayerController.GetInstance().GetRealSpeed();
        }

        void FixedUpdate()
        {
            if (this.bReadyEnter)
            {
                this.PlayEffect();
            }

            if (this.bDeactiveFlag == true)
            {
                this.DeactiveDoor();
            }
        }

        //播放 提醒效果
        private void PlayEffect()
        {
            // Angles are added per fixed step, so spin rate follows the physics step rather than
            // frame rate.
            this.effect1.localEulerAngles += new Vector3(0, 0, fEffect1RotateSpeed);
            this.effect2.localEulerAngles += new Vector3(0, 0, fEffect2RotateSpeed);
        }

        private void SetMaterial()
        {
            this.bgMaterial = this.bg.GetComponent<MeshRenderer>().sharedMaterial;
            this.effect1Material = this.effect1MeshRender.sharedMaterial;
            this.effect2Material = this.effect2MeshRender.sharedMaterial;

            this.bgMaterial.SetColor("_Color", new Color(1.0f, 1.0f, 1.0f, 1.0f));
            this.effect1Material.SetColor("_Color", new Color(1.0f, 1.0f, 1.0f, 1.0f));
            this.effect2Material.SetColor("_Color", new Color(1.0f, 1.0f, 1.0f, 1.0f));
            if (this.localScaleVec3 == Vector3.zero)
            {
                this.localScaleVec3 = this.effect2MeshRender.gameObject.transform.localScale;
            }
            this.effect2MeshRender.gameObject.transform.localScale = this.localScaleVec3;
        }


        IEnumerator DeactiveDoorIEnumerator()
        {
            float fSpeed = PlayerController.GetInstance().GetRealSpeed();
            yield return null;

            float fa = 1.0f;
            float fb = 1.0f;

            while (true)
            {
                yield return 1;

                fa -= this.fDeactiveSpeed * fSpeed;
                fb -= this.fDeactiveSpeed * fSpeed;

                if (fa < 0)
                {
                    break;
                }

                this.bgMaterial.SetColor("_Color", new Color(1.0f, 1.0f, 1.0f, fb));
                this.effect1Material.SetColor("_Color", new Color(1.0f, 1.0f, 1.0f, fa));
                this.effect2Material.SetColor("_Color", new Color(1.0f, 1.0f, 1.0f, fa));

                this.effect2MeshRender.gameObject.transform.localScale = this.effect2MeshRender.gameObject.transform.localScale * this.fExpendSpeed;
            }
            yield return null;
        }

        private void DeactiveDoor()
        {
            // Example: speed 1 and fDeactiveSpeed 0.12 give alpha 0.04 after 8 steps and -0.08 on
            // the 9th, when the flag clears. A speed of zero never ends the fade.
            this.fa -= this.fDeactiveSpeed * this.fSpeed;
            this.fb -= this.fDeactiveSpeed * this.fSpeed;

            this.bgMaterial.SetColor("_Color", new Color(1.0f, 1.0f, 1.0f, this.fb));
            this.effect1Material.SetColor("_Color", new Color(1.0f, 1.0f, 1.0f, this.fa));
            this.effect2Material.SetColor("_Color", new Color(1.0f, 1.0f, 1.0f, this.fa));

            this.effect2MeshRender.gameObject.transform.localScale = this.effect2MeshRender.gameObject.transform.localScale * this.fExpendSpeed;

            if (this.fa < 0)
            {
                this.bDeactiveFlag = false;
            }
        }
    }
}
