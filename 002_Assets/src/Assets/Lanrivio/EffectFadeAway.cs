/*
 * Hides or destroys its GameObject fFadeAwayTime seconds after each enable; bDestory chooses
 * Destroy over deactivation. A time of zero schedules nothing on enable, and ReSet restarts the
 * timer with the current time.
 */
using UnityEngine;

namespace lanrivio
{
    public class EffectFadeAway : MonoBehaviour
    {
        public bool bDestory = false;

        public float fFadeAwayTime = 0.5f;

        public void ReSet()
        {
            CancelInvoke("FadeAway");
            Invoke("FadeAway", fFadeAwayTime);
        }

        void OnEnable()
        {
            if (fFadeAwayTime == 0) return;
            this.Invoke("FadeAway", fFadeAwayTime);
        }

        public void CancelInvokeFadeAway()
        {
            CancelInvoke("FadeAway");
        }
        //隐藏

        void FadeAway()
        {
            if (bDestory)
            {
                Destroy(this.gameObject);
            }
            else
            {
                this.gameObject.SetActive(false);
            }
        }
    }
}
