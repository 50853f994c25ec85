/*
 * Gives a child a jittery shake driven by its own Update, which is frozen while the game is paused
 * with HP above zero.
 */
using UnityEngine;
using System;

namespace lanrivio
{
    public class ItemPushDownShake : MonoBehaviour
    {
        public bool bShake = false;
        public float fShakeImpulseDefault = 0.2f;
        public float fShakeImpulse = 0;
        public float fShakeSpeed = 4f;
        public float fps = 4;
        int times = 0;

        public void InitData()
        {
            fShakeImpulse = fShakeImpulseDefault;
        }

        public void SetShakeStatus(bool b)
        {
            bShake = b;
        }

        void Update()
        {
            if (InGameScript.GetInstance().IsGamePaused() && !InGameScript.GetInstance().IsPlayerHPZero())
                return;
            if (bShake)
            {
                Shake();
            }
        }

        void Shake()
        {
            // times counts up to fps, so with fps 4 a new random offset is set on every fifth
            // update.
            if (times < fps)
            {
                times++;
            }
            else
            {
                times = 0;
                transform.localPosition = new Vector3(UnityEngine.Random.Range(-fShakeImpulse, fShakeImpulse), UnityEngine.Random.Range(-fShakeImpulse, fShakeImpulse), UnityEngine.Random.Range(-fShakeImpulse, fShakeImpulse));
            }
            // The amplitude decays each frame and restarts at the default below 0.01: with 0.2,
            // speed 4 and a 0.02 s frame it shrinks 8% per frame, taking about 36 frames.
            fShakeImpulse -= Time.deltaTime * fShakeImpulse * fShakeSpeed;
            if (fShakeImpulse < 0.01f)
                fShakeImpulse = fShakeImpulseDefault;
        }
    }
}
