/*
 * Registers GameFinishView with the base controller, together with the show and close values of
 * its int-backed enum.
 */
using UnityEngine;
using ProtoBuf;

public class GameFinshViewController : BaseController
{
			public enum GameFinishViewEnum: int
			//游戏结束界面的Enum
			{

						//显示游戏结束界面
						GameFinishViewShow,
						
						//关闭游戏结束界面
						GameFinishViewClose,
			}

			public GameFinshViewController():base(typeof(GameFinishView),GameFinishViewEnum.GameFinishViewShow,GameFinishViewEnum.GameFinishViewClose) {}



}
