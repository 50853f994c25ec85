/*
 * One row of the activity list. It shows a title and a description cut to fit 25 units of height,
 * and on button click it switches between cut and full text, resizing its layout element to match.
 * Each click first tells the parent ActivityView, which collapses the other rows and opens the
 * detail view for this row's index.
 */
using UnityEngine;
using UnityEngine.UI;


public class ActivityDetailBar : MonoBehaviour {

	public ActivityView parentView;

	public int id;

	public Text titleText;

	public Text detailsText;

	public string saveDesc;

	public GameObject btn;

	public LayoutElement layout;

	bool allowClick = false;
	/// <summary>
	/// 0 means the text fits and clicks do not toggle; 1 means collapsed, so the next click
	/// expands; 2 means expanded, so the next click collapses.
	/// </summary>
	int bexpend;

	float height = 80f;
	float endHight = 80f;

	void Start()
	{
		EventTriggerListener.Get(btn).onClick += BtnEvent;
		height = layout.preferredHeight;
	}

	void BtnEvent(GameObject sender)
	{
		parentView.DDD(id);
		if(allowClick){
			if(bexpend == 1){
				ShowDescAll();
			}else if(bexpend == 2){
				ShowDesc();
			}
				
			
		}
	}

	public void ShowDesc(){
		int descLenght = 22;
		if(saveDesc.Length >= descLenght){
			detailsText.text = saveDesc.Substring(0,descLenght) + "...";
			// Starts from 22 characters and drops one at a time until the text's preferred height
			// is at most 25.
			while(detailsText.preferredHeight > 25)
			{				
				detailsText.text = saveDesc.Substring(0,--descLenght)+ "...";
			}
			allowClick = true;
			bexpend = 1;
			endHight = height + (saveDesc.Length / 24) * 22.5f;
		}
		else
		{
			detailsText.text = saveDesc;
			bexpend = 0;
			allowClick = false;
		}
		layout.preferredHeight = height;


	}

	public void ShowDescAll(){
		detailsText.text = saveDesc;
		bexpend = 2;
		// Full height is the collapsed height plus the full text's preferred height, less 20.
		layout.preferredHeight = - 20 +height + detailsText.preferredHeight;
	}
}
