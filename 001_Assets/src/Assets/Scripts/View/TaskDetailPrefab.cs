/*
 * Scroll-list item that shows a task's description and progress from its DKTaskGroth model.
 */
using UnityEngine;
using DKPro;
using DG.Tweening;
using UnityEngine.UI;

public class TaskDetailPrefab : BaseScrollPrefabView
{	
	public Text descText;

	public Text progressText;

	public GameObject finishIcon;

	public Slider progressSlider;

    DKTaskGroth _model;


    public override void UpdateUI()
    {
        base.UpdateUI();
        _model = GetModel<DKTaskGroth>();
        descText.text = _model.desc;

        UpdateProgress();
    }

    /// <summary>
    /// _model must already be set, which UpdateUI does. A negative statue shows the finish icon. A
    /// statue of 0 shows progress out of parameter, so 3 of 5 gives "3/5" and a slider value of
    /// 0.6. Any other value shows a full bar.
    /// </summary>
    public void UpdateProgress()
    {
        finishIcon.SetActive(_model.statue < 0);
        if (_model.statue == 0)
        {
            progressText.text = _model.progress + "/" + _model.parameter;
            progressSlider.value = (float)_model.progress / (float)_model.parameter;
        }            
        else
        {
            progressText.text = _model.parameter + "/" + _model.parameter;
            progressSlider.value = 1;
        }
    }
}
