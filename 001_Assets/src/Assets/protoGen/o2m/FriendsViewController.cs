/*
 * Registers the FriendsView class with its show and close values. global:: is needed because the
 * nested enum shares that class's name.
 */
using UnityEngine;
using ProtoBuf;

public class FriendsViewController : BaseController
{
			public enum FriendsView: short
			//好友界面的Enum
			{
						//显示好友界面
						FriendsView_Show,
						
						//关闭好友界面
						FriendsView_Close,
			}

			public FriendsViewController():base(typeof(global::FriendsView),FriendsView.FriendsView_Show, FriendsView.FriendsView_Close) {}



}
