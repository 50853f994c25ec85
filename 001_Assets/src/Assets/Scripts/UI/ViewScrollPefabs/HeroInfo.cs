/*
 * Drives the idle showcase and voice lines of one 3D hero model. Awake caches Animator parameter
 * hashes and picks a ShowA/B/C trigger set by anitionType. PlayShow then polls every 3 seconds and
 * fires the three show triggers in turn while the base layer is in Idle. StartRun sets
 * isStartGame, which stops the polling, and BackHomeAni clears it again. InitDkHero must run
 * before the audio methods because they read the hero's audio lists. PlayHeroAudio plays a random
 * show clip every 15 seconds until StopHeroAudio or OnDisable.
 */
using DKPro;
using UnityEngine;
using lanrivio;

public class HeroInfo : Mode3DInfo
{
	public int clothesId;
	public int anitionType = 1;

	private Animator heroAnimator;
	private int showA;
	private int showB;
	private int showC;
	private int isRunNormal;
	private int isIdle;
	private AnimatorStateInfo animatorInfo;
	/// <summary>
	/// Picks the next show trigger: 0 fires ShowA, 1 fires ShowB, 2 fires ShowC, and the value then
	/// wraps back to 0.
	/// </summary>
	private int showFlag;
	private bool isStartGame;
	private int audioId;
	private float clipLength;

	private DKHero hero;
	private int showAudioCount;
	private PoolableAudio poolAudio;

	private void Awake()
	{
		this.isStartGame = false;
		this.heroAnimator = base.GetComponent<Animator>();
		this.isRunNormal = Animator.StringToHash("isRunNormal");
		this.isIdle = Animator.StringToHash("isIdle");
		// anitionType 1 and any value outside 2 to 5 both use the unsuffixed trigger names. Values
		// 2 to 5 append that digit; for example, 3 gives ShowA3.
		switch (this.anitionType)
		{
		case 1:
			this.showA = Animator.StringToHash("ShowA");
			this.showB = Animator.StringToHash("ShowB");
			this.showC = Animator.StringToHash("ShowC");
			break;
		case 2:
			this.showA = Animator.StringToHash("ShowA2");
			this.showB = Animator.StringToHash("ShowB2");
			this.showC = Animator.StringToHash("ShowC2");
			break;
		case 3:
			this.showA = Animator.StringToHash("ShowA3");
			this.showB = Animator.StringToHash("ShowB3");
			this.showC = Animator.StringToHash("ShowC3");
			break;
		case 4:
			this.showA = Animator.StringToHash("ShowA4");
			this.showB = Animator.StringToHash("ShowB4");
			this.showC = Animator.StringToHash("ShowC4");
			break;
		case 5:
			this.showA = Animator.StringToHash("ShowA5");
			this.showB = Animator.StringToHash("ShowB5");
			this.showC = Animator.StringToHash("ShowC5");
			break;
		default:
			this.showA = Animator.StringToHash("ShowA");
			this.showB = Animator.StringToHash("ShowB");
			this.showC = Animator.StringToHash("ShowC");
			break;
		}
	}

	public void PlayShow()
	{
		this.StopShowAni();
		// Cancelling first keeps repeated PlayShow calls from stacking several repeating checks.
		// The first check runs immediately.
		base.InvokeRepeating("CheckShow", 0f, 3f);
	}

	private void CheckShow()
	{
		if (!this.isStartGame)
		{
			this.animatorInfo = this.heroAnimator.GetCurrentAnimatorStateInfo(0);
			// Triggers are set only while layer 0 is in Idle, so a running show is not cut off.
			// Ticks in other states skip without advancing showFlag.
			if (this.animatorInfo.IsName("Idle"))
			{
				switch (this.showFlag)
				{
				case 0:
					this.showFlag = 1;
					this.heroAnimator.SetTrigger(this.showA);
					break;
				case 1:
					this.showFlag = 2;
					this.heroAnimator.SetTrigger(this.showB);
					break;
				case 2:
					this.showFlag = 0;
					this.heroAnimator.SetTrigger(this.showC);
					break;
				}
			}
		}
		else
		{
			// Once a run has started, the repeating check cancels itself.
			base.CancelInvoke("CheckShow");
		}
	}

	public void BackHomeAni()
	{
		this.isStartGame = false;
		this.StopShowAni();
	}

	public void StartStopAni()
	{
		base.CancelInvoke("CheckShow");
	}

	public void StopShowAni()
	{
		base.CancelInvoke("CheckShow");
	}

	private void IdleOk()
	{
		this.heroAnimator.SetBool(this.isIdle, false);
	}

	public void StartRun()
	{
		this.isStartGame = true;
		base.CancelInvoke("CheckShow");
	}

	private void StartOK()
	{
		this.heroAnimator.SetBool(this.isRunNormal, false);
	}

	public void PlayHeroAudio()
	{
		// Cancelling the pending PlayNext keeps two 15-second chains from running at once.
		base.CancelInvoke("PlayNext");
		this.PlayNext();
	}

	public void InitDkHero(DKHero _hero)
	{
		this.hero = _hero;
		if (this.hero.showAudio == null || this.hero.showAudio.Count <= 0)
		{
			this.showAudioCount = 0;
		}
		else
		{
			this.showAudioCount = this.hero.showAudio.Count;
		}
	}

	private void PlayNext()
	{
		if (this.poolAudio != null)
		{
			this.poolAudio.Stop();
		}
		this.audioId = this.GetRandomAudio();
		AudioController.Instance.PlayEffect(new int[]
		{
			this.audioId
		});
		// Reschedules itself, so one call keeps playing a clip every 15 seconds until PlayNext is
		// cancelled.
		base.Invoke("PlayNext", 15f);
	}

	private int GetRandomAudio()
	{
		// With no show audio this returns 0, and PlayNext still passes 0 to PlayEffect.
		if (this.showAudioCount == 0)
		{
			return 0;
		}
		return this.hero.showAudio[Random.Range(0, this.showAudioCount)];
	}

	public void StopHeroAudio()
	{
		if (this.poolAudio != null)
		{
			this.poolAudio.Stop();
		}
		base.CancelInvoke("PlayNext");
	}

	public void DestoryAudio()
	{
		// Any exception from destroying the last played clip id is swallowed.
		try
		{
			AEffectController.DestoryAudioByAudioId(this.audioId);
		}
		catch
		{
		}
	}

	private void OnDisable()
	{
		// Disabling the model ends the voice chain and the show polling, then asks for the last
		// clip to be destroyed.
		this.StopHeroAudio();
		base.CancelInvoke("CheckShow");
        DestoryAudio();
	}

	public int GetHurtAudio()
	{
		// Reads only the first hurt clip and requires hurtAudio to have at least one entry.
		return this.hero.hurtAudio[0];
	}

	public int[] GetGameAudio()
	{
		return this.hero.hiAudio.ToArray();
	}

	public int GetHeroId()
	{
		// Returns the hero's current outfit id, not its hero id.
		return this.hero.nowClothesId;
	}
}
