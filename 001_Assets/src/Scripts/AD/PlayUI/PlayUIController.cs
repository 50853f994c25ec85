/*
 * On Start, registers five play-screen view controllers with the Facade singleton through
 * AddModule.
 */
using UnityEngine;

public class PlayUIController : MonoBehaviour
{

	// Use this for initialization
	void Start ()
    {
        Facade.getInstance().AddModule<ItemPowerUpViewController>();
        Facade.getInstance().AddModule<ResumeTimeViewController>();
        Facade.getInstance().AddModule<PauseAndResumeViewController>();
        Facade.getInstance().AddModule<HeroRebornViewController>();
        Facade.getInstance().AddModule<GameFinshViewController>();
    }
}
