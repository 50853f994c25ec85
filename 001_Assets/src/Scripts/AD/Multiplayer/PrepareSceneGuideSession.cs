/*
 * On Awake, stores the new-game guide state as an int under the PlayerPrefs key "sceneguide".
 */
using UnityEngine;

public class PrepareSceneGuideSession : MonoBehaviour
{


	// Use this for initialization
	void Awake ()
    {
        if (NewGuideView.IsNewGameGuideFinish())
        {
            PlayerPrefs.SetInt("sceneguide", (int)NewGuideView.GameGuideState.hasFinish);
        }
        else
        {
            PlayerPrefs.SetInt("sceneguide", (int)NewGuideView.GameGuideState.hasnotFinish);
        }
	}
	
}
