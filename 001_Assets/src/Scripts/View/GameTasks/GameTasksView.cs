/*
 * Declares an empty GameTasksView and a controller that passes its type and the two
 * GameTasksViewEnum values to BaseController.
 */
using UnityEngine;
using UnityEngine.UI;
using DKPro;

public class GameTasksView : BaseView {
	public GameTasksView ():base(){
	}
}
public class GameTasksViewController : BaseController {
	public GameTasksViewController():base(typeof(GameTasksView), GameTasksViewEnum.GameTasksViewShow, GameTasksViewEnum.GameTasksViewClose){

	} 	
	public enum GameTasksViewEnum{
		GameTasksViewShow,//成就界面的打开
		GameTasksViewClose,//成就界面的关闭

		
	}
	
	
}
