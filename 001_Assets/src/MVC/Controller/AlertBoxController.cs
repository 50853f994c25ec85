/*
 * Declares the alert callback type, which gets a button index and args, and binds AlertBoxView to
 * its events.
 */
using UnityEngine;

public delegate void OnMessageBoxCallBack(int result,object[] args);

public class AlertBoxController : BaseController {
	public AlertBoxController():base(typeof(AlertBoxView),GlobalEventName.ShowAlertBox,GlobalEventName.CloseAlertBox){}
}
