/*
 * Shows the remaining time of an active skill. PlayShow starts a coroutine that, on every fixed
 * update, reads the release and remaining times for skillId from PlayerSession. It sets the slider
 * to remaining / release, blinks the icon in the last 2 seconds and destroys the object once the
 * remaining time reaches 0.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using lanrivio;

public class SkillCdPrefab : MonoBehaviour {

	public Slider progress;
	public int skillId;
	public Image imageIcon;
    public void PlayShow()
    {
		StartCoroutine ("PlayShowIEnum");
    }
    IEnumerator PlayShowIEnum()
    {
		yield return new WaitForFixedUpdate ();
		float _releaseTime = 0f;
		float _remainTime = 0f;
		while (true) {
			yield return new WaitForFixedUpdate ();
			// For an id not listed, both times stay 0, so the object is destroyed on the first
			// tick.
			switch (skillId) {
			case 12000003:
				_releaseTime = PlayerSession.GetInstance ().GetMeiWeiReleaseTime ();
				_remainTime = PlayerSession.GetInstance ().GetMeiWeiRemainTime ();
				break;
			case 12000004:
				_releaseTime = PlayerSession.GetInstance ().GetWuDiReleaseTime ();
				_remainTime = PlayerSession.GetInstance ().GetWuDiRemainTime ();
				break;
			case 12000002:
				_releaseTime = PlayerSession.GetInstance ().GetHuDunReleaseTime ();
				_remainTime = PlayerSession.GetInstance ().GetHuDunRemainTime ();
				break;
			case 12000001:
				_releaseTime = PlayerSession.GetInstance ().GetCiTieReleaseTime ();
				_remainTime = PlayerSession.GetInstance ().GetCiTieRemainTime ();
				break;
			}
			if (_remainTime <= 0) {
				// Destroy takes effect at the end of the frame, so the rest of this pass still
				// runs; the coroutine ends with the object.
				Destroy (gameObject);
			}

			float pro = _remainTime / _releaseTime;
			progress.value = pro;
			if (_remainTime < 2f) {
				// PingPong(Time.time * 5, 1) sweeps alpha 0 → 1 → 0 once every 0.4 s.
				imageIcon.color = new Color (imageIcon.color.r, imageIcon.color.g, imageIcon.color.b, Mathf.PingPong (Time.time * 5f, 1f));
			} else {
				imageIcon.color = new Color (imageIcon.color.r, imageIcon.color.g, imageIcon.color.b, 1f);
			}
		}
	}
}
