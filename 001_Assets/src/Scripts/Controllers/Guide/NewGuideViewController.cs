/*
 * Binds the NewGuideView type to show value 0 and close value 1 through the BaseController
 * constructor.
 */
using UnityEngine;
using DKPro;
using lanrivio;

public class NewGuideViewController:BaseController
{
	public enum NewGuideViewEnum
	{
		
		NewGuideView_Show = 0,
		NewGuideView_Close = 1,
	}
	
	public NewGuideViewController ()
		: base (typeof(NewGuideView), NewGuideViewEnum.NewGuideView_Show, NewGuideViewEnum.NewGuideView_Close)
	{
		
	}
	
}
