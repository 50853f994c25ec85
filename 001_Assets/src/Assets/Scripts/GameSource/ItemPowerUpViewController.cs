/*
 * Registers GameMainMenu as the window opened and closed by the two global events.
 */
using UnityEngine;
public class GameMainController : BaseController
{
    public GameMainController() : base(typeof(GameMainMenu), GlobalEventName.ShowGameMainView, GlobalEventName.CloseGameMainView) { }
}
