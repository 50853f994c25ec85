/*
 * Rebuilds the row of gift-bag buttons under this object when it is enabled and whenever
 * GameSession raises RefreshAfterBuyBag. Each rebuild destroys the existing children and refills a
 * queue with five ids in a fixed priority order. It then instantiates a button prefab for each id
 * that GameSession allows, stopping after two.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 挂在主页面,显示次序控制
/// </summary>
public class BagController : MonoBehaviour
{
    Queue<int> bagIdQueue;

    void InitQueue()
    {
        bagIdQueue = new Queue<int>();
        bagIdQueue.Enqueue(4001003);
        bagIdQueue.Enqueue(4001001);
        bagIdQueue.Enqueue(4001004);
        bagIdQueue.Enqueue(4001005);
        bagIdQueue.Enqueue(4001002);
    }

    void OnEnable()
    {
        // The subscription is removed in OnDisable, so the rebuild runs only while this object is
        // enabled.
        GameSession.RefreshAfterBuyBag += CreateBagDisplay;
        CreateBagDisplay();
    }
    void OnDisable()
    {
        GameSession.RefreshAfterBuyBag -= CreateBagDisplay;
    }
    //根据id，创建礼包按钮
    void CreateBagDisplay()
    {
        foreach (Transform t in transform)
        {
            Destroy(t.gameObject);
        }
        // The queue is rebuilt on every call because the previous call may have drained it.
        InitQueue();
        int bagMaxCount = 2;
        while (bagIdQueue.Count>0)
        {
            int bagId = bagIdQueue.Dequeue();
            if (GameSession.IsAllowShowBag(bagId))
            {
                BagIcon bagIcon = HeroLoader.GetBagIconByBagId(bagId);
                BagButtonController bagBtn = GameObject.Instantiate(Resources.Load<BagButtonController>(bagIcon.btnUrl));
                bagBtn.bagId = bagIcon.bagId;
                bagBtn.transform.SetParent(transform);
                bagBtn.transform.localPosition = Vector3.zero;
                bagBtn.transform.localScale = Vector3.one;
                bagBtn.gameObject.SetActive(true);
                bagMaxCount--;
            }
            // Example: if 4001003 is refused and 4001001 and 4001004 are allowed, buttons are made
            // for those two, and 4001005 and 4001002 are never checked.
            if (bagMaxCount <= 0)
            {
                break;
            }
        }
    }
}
