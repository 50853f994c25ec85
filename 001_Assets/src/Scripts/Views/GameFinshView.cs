/*
 * Game-over view. Awake stores the instance for the static Instance property, and Start hooks up
 * the back-to-main and new-game buttons. AddMyController registers GameFinshViewController with
 * the Facade, and OnShow and OnClose defer to the base class.
 */
using UnityEngine;

public class GameFinishView : BaseView {

    public GameObject Back2MainBtn;


    public GameObject StartNewGame;
        
	private static GameFinishView resourceHolder = null;

	public static GameFinishView Instance {
				get {
						return resourceHolder;
				}
		}

		protected override void Awake ()
		{
			base.Awake();
			// Set after base.Awake, so Instance does not yet point here while base.Awake runs.
			resourceHolder = this;
		}

		protected override void OnEnable ()
		{
			base.OnEnable();
		}

		protected override void Start ()
		{
			base.Start();
			EventTriggerListener.Get(Back2MainBtn.gameObject).onClick+=doBack2Main;
			EventTriggerListener.Get(StartNewGame.gameObject).onClick+=doStartNewGame;

		}

		void doStartNewGame(GameObject go)
		{

		}
		
		void doBack2Main(GameObject go)
		{
		
		}

		public override void OnShow ()
		{
			base.OnShow();
		}

	public override void OnClose ()
	{
		//关闭界面
		base.OnClose();
	}
		

	public override void AddMyController()
	{

		
		Facade.getInstance().AddModule< GameFinshViewController>();
		
	}
}
