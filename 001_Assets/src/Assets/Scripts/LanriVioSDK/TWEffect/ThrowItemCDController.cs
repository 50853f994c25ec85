/*
 * Runs the cooldown loop for the throwable item tied to the currently selected clothes, and flies
 * spawned scene items from the player to where they landed. OnEnable looks up the item id and icon
 * data, shows the icon, and starts the chain Step1, Step2, CDTime. That chain fires one throw
 * after a one-second delay and then rolls once at the end of every cooldown. Each throw plays the
 * particle and, 0.4 seconds later, asks ThrowItemController to create scene items. MoveAnimation
 * and MoveAnimation2 handle ThrowItemController's RefreshThrowItemTrans events, each flying its
 * transform in its own Shoot coroutine guarded by its own move flag.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using lanrivio;

/// <summary>
/// 投掷道具CD控制
/// </summary>
public class ThrowItemCDController : MonoBehaviour
{
	public RectTransform iconParent;
	/// <summary>
	/// Its fillAmount falls from 1 to 0 over each cooldown, set by CDTime.
	/// </summary>
	public Image cdImage;
	/// <summary>
	/// Shown for two seconds when a cooldown ends and the GaiLv roll fails.
	/// </summary>
	public GameObject failTips;
	public ParticleSystem particle;

	/// <summary>
	/// Icon data for throwItemId: CDTime reads cdTime and gailv from it, and NewMethod reads
	/// sceneItem.
	/// </summary>
	ThrowItemIcon throwItemIcon;
	/// <summary>
	/// Zero means the selected clothes have no throw item; OnEnable then leaves the icon hidden and
	/// starts no cooldown.
	/// </summary>
	int throwItemId;
	[HideInInspector]
	public Queue<int> senceItemIdQueue = new Queue<int>();
	[HideInInspector]
	public List<int> senceItemIdList = new List<int>() {
		1200102,
		1200101,
		1200103,
		1200106,
		1200104
	};

	public Ease easeType;
	/// <summary>
	/// Added to the player position to give the launch point of every flown item.
	/// </summary>
	public Vector3 offset = new Vector3(1.4f, 2f, 0f);
	/// <summary>
	/// Keeps Shoot looping; MoveAnimation sets it true and Shoot sets it false on arrival. move2
	/// does the same for Shoot2.
	/// </summary>
	bool move = true;
	float distanceToTarget;
	/// <summary>
	/// Flight speed in world units per second; Shoot moves at most speed * deltaTime per frame.
	/// </summary>
	float speed = 20;

	bool move2 = true;
	float distanceToTarget2;
	float speed2 = 20;

	void OnEnable()
	{
		// Subscribed here and removed in OnDisable, so items are flown only while this component
		// is enabled.
		ThrowItemController.RefreshThrowItemTrans += MoveAnimation;
		ThrowItemController.RefreshThrowItemTrans2 += MoveAnimation2;

		iconParent.gameObject.SetActive(false);
		cdImage.gameObject.SetActive(false);
		// Icons left from an earlier enable are destroyed so only the current item's icon shows.
		foreach (Transform t in iconParent)
		{
			Destroy(t.gameObject);
		}
		throwItemId = HeroLoader.GetClothesThrowItemIdByClothesId(GameSession.CurSelectClothesId);
		if (throwItemId != 0)
		{
			throwItemIcon = HeroLoader.GetThrowItemIconByThrowItemId(throwItemId);
			RectTransform icon = HeroLoader.RectThrowItemIconByThrowItemId(throwItemId);
			icon.SetParent(iconParent);
			icon.localPosition = Vector3.zero;
			icon.localScale = Vector3.one;
			icon.sizeDelta = iconParent.sizeDelta;
			cdImage.gameObject.SetActive(true);
			icon.gameObject.SetActive(true);
			iconParent.gameObject.SetActive(true);

			// The cooldown chain starts only when an item exists, since CDTime reads
			// throwItemIcon.
			Step1();
		}
		failTips.gameObject.SetActive(false);
		particle.gameObject.SetActive(false);
	}

	void OnDisable()
	{
		ThrowItemController.RefreshThrowItemTrans -= MoveAnimation;
		ThrowItemController.RefreshThrowItemTrans2 -= MoveAnimation2;
		// CDTime was started by name in Step2, so it can be stopped by the same name.
		StopCoroutine("CDTime");
	}

	void Step1()
	{
		Invoke("Step2", 1f);
	}

	void Step2()
	{
		// The first throw needs no GaiLv roll; the roll applies only to throws at the end of each
		// cooldown.
		ThrowSceneItem();
		StartCoroutine("CDTime");
	}

	IEnumerator CDTime()
	{
		float cdTime = throwItemIcon.cdTime;
		float progress = cdTime;
		while (true)
		{
			yield return new WaitForFixedUpdate();
			// While the game is paused neither the countdown nor the fill advances.
			if (!InGameScript.GetInstance().IsGamePaused())
			{
				// With cdTime 5 and a fixedDeltaTime of 0.02, fillAmount drops by 0.004 per step
				// and reaches 0 after 250 unpaused steps.
				progress -= Time.fixedDeltaTime;
				cdImage.fillAmount = progress / cdTime;
				if (progress <= 0)
				{
					// Reset before the roll, so a failed roll still begins a full new cooldown.
					progress = cdTime;
					if (GaiLv())
					{
						ThrowSceneItem();
					}
					else
					{
						failTips.gameObject.SetActive(true);
						Invoke("SetFailActive", 2f);
					}
				}
			}
		}
	}

	void SetFailActive()
	{
		failTips.gameObject.SetActive(false);
	}

	void SetParticleActive()
	{
		particle.gameObject.SetActive(false);
	}

	bool GaiLv()
	{
		// Integer Random.Range yields 0 to 99, so gailv acts as a percent: at 30, rolls 0 to 29
		// pass; 100 or more always passes, and 0 or less never does.
		return UnityEngine.Random.Range(0, 100) < throwItemIcon.gailv;
	}

	void ThrowSceneItem()
	{
		particle.gameObject.SetActive(true);
		particle.Play();
		// The particle starts at once and is hidden after 2 seconds, while the scene item is
		// created 0.4 seconds after the particle starts.
		Invoke("SetParticleActive", 2f);
		Invoke("NewMethod", 0.4f);
	}

	private void NewMethod()
	{
		// Id 36006 spawns two queued ids per throw and 36004 spawns one; any other item spawns
		// throwItemIcon.sceneItem.
		if (throwItemId == 36006)
		{
			// With five ids, one is left after two throws, so the third throw clears it and
			// reshuffles all five.
			if (senceItemIdQueue.Count < 2)
			{
				FullQueue();
			}
			// Arguments are evaluated left to right, so the first dequeued id becomes the first
			// argument.
			ThrowItemController.CreateItem(senceItemIdQueue.Dequeue(), senceItemIdQueue.Dequeue());
		}
		else if (throwItemId == 36004)
		{
			if (senceItemIdQueue.Count == 0)
			{
				FullQueue();
			}
			ThrowItemController.CreateItem(senceItemIdQueue.Dequeue());
		}
		else
		{
			ThrowItemController.CreateItem(throwItemIcon.sceneItem);
		}
	}

	void FullQueue()
	{
		// Ids still queued are dropped before the refill.
		senceItemIdQueue.Clear();
		List<int> temp = new List<int>();
		foreach (var item in senceItemIdList)
		{
			temp.Add(item);
		}
		// Picks a random remaining index and removes it, so the queue receives every id of the
		// list exactly once in random order.
		while (temp.Count > 0)
		{
			int index = UnityEngine.Random.Range(0, temp.Count);
			senceItemIdQueue.Enqueue(temp[index]);
			temp.RemoveAt(index);
		}
	}

	void MoveAnimation(Transform trans)
	{
		// The transform's current position becomes the landing point before the transform is moved
		// back to the launch point by the player.
		Vector3 endPos = trans.position;
		trans.position = PlayerController.GetInstance().GetPlayerPositon() + offset;
		move = true;
		StartCoroutine(Shoot(trans, endPos));
	}

	void MoveAnimation2(Transform trans)
	{
		Vector3 endPos = trans.position;
		trans.position = PlayerController.GetInstance().GetPlayerPositon() + offset;
		move2 = true;
		StartCoroutine(Shoot2(trans, endPos));
	}

	IEnumerator MoveIEnum(Transform trans, Vector3 endPos)
	{
		yield return null;
		while (true)
		{
			yield return new WaitForFixedUpdate();
			Vector3 center = (trans.transform.position + endPos) * 0.5F;
			center -= new Vector3(0, Time.deltaTime, 0);
			Vector3 start = trans.transform.position - center;
			Vector3 end = endPos - center;

			trans.position = Vector3.Slerp(start, end, Time.time);
			trans.position += center;
		}
	}

	IEnumerator Shoot(Transform trans, Vector3 endPos)
	{
		while (move)
		{
			Vector3 targetPos = endPos;
			// Faces the target each frame, then the clamp pitches it up by at most 12 degrees, and
			// Translate moves it forward along that heading.
			trans.LookAt(targetPos);
			float angle = Mathf.Min(1, Vector3.Distance(trans.position, targetPos)
										/ distanceToTarget) * 45;

			trans.rotation = trans.rotation * Quaternion.Euler(
										Mathf.Clamp(-angle, -12f, 12f), 0, 0);

			var currentDist = Vector3.Distance(trans.position, endPos);
			// Within 0.1 units the flight ends: the cleared flag stops the loop after this frame,
			// the rotation is reset and the item's UseItem runs.
			if (currentDist < 0.1f)
			{
				move = false;
				trans.rotation = Quaternion.identity;
				trans.GetComponent<Item>().UseItem();
			}

			// The step is capped at the remaining distance; at speed 20 and a 0.016 s frame it is
			// 0.32 units unless less is left.
			trans.Translate(Vector3.forward *
				Mathf.Min(speed * Time.deltaTime, currentDist));
			yield return null;
		}
	}

	IEnumerator Shoot2(Transform trans, Vector3 endPos)
	{
		// Same flight as Shoot, using move2 and speed2, so an item from the second event moves
		// independently of one from the first.
		while (move2)
		{
			Vector3 targetPos = endPos;
			trans.LookAt(targetPos);
			float angle = Mathf.Min(1, Vector3.Distance(trans.position, targetPos)
										/ distanceToTarget2) * 45;

			trans.rotation = trans.rotation * Quaternion.Euler(
										Mathf.Clamp(-angle, -12f, 12f), 0, 0);

			var currentDist = Vector3.Distance(trans.position, endPos);
			if (currentDist < 0.1f)
			{
				move2 = false;
				trans.rotation = Quaternion.identity;
				trans.GetComponent<Item>().UseItem();
			}

			trans.Translate(Vector3.forward *
				Mathf.Min(speed2 * Time.deltaTime, currentDist));
			yield return null;
		}
	}
}
