/// <summary>
/// Registers BagView with the base controller, opened by the ShowBag event and closed by CloseBag.
/// </summary>
public class BagViewController : BaseController {
    public BagViewController() : base(typeof(BagView), GlobalEventName.ShowBag, GlobalEventName.CloseBag) {

    }
	
}
