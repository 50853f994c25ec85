/*
 * Draws one slot in the daily reward row and handles its claim. InitUI labels the slot by
 * comparing its day with the current day count. showPrize either pays the prize at once (type 0)
 * or arms a chest that OpenBox opens later (other types). Both paths end in ChangeStatue, which
 * sets the shared daily task status to 1 and saves it, along with the next day count, through
 * TaskController. OnDisable disarms the chest.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DailyTaskPrefabView : MonoBehaviour
{
    public int type = 0;

    public int prizeId;

    public int prizeCount;

    public int day;

    public IconText iconText;

    public Text dayText;

    public Image gou;
    
    /// <summary>
    /// DailyTaskView passes the same DKTaskBase instance to every slot, so a status change made in
    /// one slot is seen by all of them.
    /// </summary>
    DKPro.DKTaskBase dailyModel;
    
    int today;
    
    public DoShankPosition baoxiangAinmation;

    public ParticleSystem pa_System;
    
    bool isCanOpenBox = false;
    
    
    /// <summary>
    /// For type 0, earlier days show the tick and later days show a 1-based day number: day 2 shows
    /// 3. The current day shows the tick only if the task status is 1. Other types never show the
    /// tick and always reset the chest to unarmed.
    /// </summary>
    public void InitUI(int _today, DKPro.DKTaskBase _dailyModel)
    {
        dailyModel = _dailyModel;
        today = _today;
        if (type == 0)
        {
            iconText.SetText(prizeCount.ToString());
            
            if (day < today)
            {
                dayText.text = "已领取";
                gou.gameObject.SetActive(true);
            }
            else if (day == today)
            {
                dayText.text = "今天";
                dayText.color = Color.red;
                gou.gameObject.SetActive(dailyModel.statue == 1);
            }
            else if (day > today)
            {
                dayText.text = "第" + (day + 1) +"天";
                gou.gameObject.SetActive(false);
            }

        }
        else
        {
            // Non-zero types use the current-day label only once today is above 4, for example 5;
            // otherwise they show the 1-based day.
            if (today > 4)
            {
                dayText.text = "今天";
                dayText.color = Color.red;
            }
            else
            {
                dayText.text = "第" + (day + 1) +"天";    
            }
          
            
            gou.gameObject.SetActive(false);
            if (baoxiangAinmation != null)
            {
                baoxiangAinmation.enabled = false;
            }

            isCanOpenBox = false;
        }
    }

    
    
    public void showGou(bool flag)
    {
        gou.gameObject.SetActive(flag);
    }

    void HidePariticle()
    {
        pa_System.gameObject.SetActive(false);
    }
    /// <summary>
    /// Particles are hidden again after 2 seconds by Invoke, which calls the method by name, so
    /// HidePariticle must keep that name.
    /// </summary>
    public void showPrize()
    {
        if (type == 0)
        {
            BuyManager.SavePrize(prizeId, prizeCount, PrizeSource.Task);
            gou.gameObject.SetActive(true);
            pa_System.gameObject.SetActive(true);
            Invoke("HidePariticle", 2f);
            ChangeStatue();
        }
        else
        {
            if (baoxiangAinmation != null)
            {
                baoxiangAinmation.enabled = true;
            }

            isCanOpenBox = true;
        }
    }
    

    /// <summary>
    /// Does nothing unless showPrize armed the chest. The flag is cleared before the popup opens,
    /// so a second click cannot open the chest twice. One TasksBox is queued for the popup.
    /// </summary>
    public void OpenBox()
    {
        if (isCanOpenBox)
        {
            if (baoxiangAinmation != null)
            {
                baoxiangAinmation.enabled = false;
            }

            isCanOpenBox = false;
            gou.gameObject.SetActive(true);
            ChangeStatue();
            Queue<BoxTypeEnum> queueList = new Queue<BoxTypeEnum>();
            queueList.Enqueue(BoxTypeEnum.TasksBox);
            UIPopManager.ShowWindow(WindowID.WindowID_OpenBoxPop, queueList);
        }
    }

    /// <summary>
    /// Saves today + 1 as the day count, which TaskModel reads back on load to derive TodayDays.
    /// </summary>
    private void ChangeStatue()
    {
        dailyModel.statue = 1;
        Facade.getInstance().GetModule<TaskController>().SaveStatue(dailyModel);
        Facade.getInstance().GetModule<TaskController>().SaveDailyDays(today + 1);
    }
    
    void OnDisable()
    {
        if (baoxiangAinmation != null)
        {
            baoxiangAinmation.enabled = false;
        }

        isCanOpenBox = false;
    }
}
