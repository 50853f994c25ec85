/*
 * Controller for the daily sign-in window that applies the view's sign-in events to SignInModel
 * and saved preferences. OnShow registers three handlers on the view. SaveSignInPrize grants
 * today's prize. ChangeTodaySignIn stores the signed-today flag. ChangeSignInDays resets or
 * increments the day count. The flag and count are saved under EncryptedPlayerPrefs keys that
 * SignInModel reads back when it initialises.
 */
using UnityEngine;
using lanrivio;

public class SignInController : BaseController {

    public SignInController() : base(
        typeof(SignInView),
        GlobalEventName.ShowSignInView,
        GlobalEventName.CloseSignInView)
    {
        SetModel<SignInModel>();
    }

    protected override void OnShow(params object[] args)
    {
        base.OnShow(args);
        view.AddEvent(SignInEventName.SaveSignInPrize, SaveSignInPrize);
        view.AddEvent(SignInEventName.ChangeTodaySignIn, ChangeTodaySignIn);
        view.AddEvent(SignInEventName.ChangeSignInDays, ChangeSignInDays);
    }

    public void SaveSignInPrize(params object[] args)
    {
        AudioController.Instance.PlayEffect(13000078);
        DKPro.DKSignIn todayDKSignIn = GetModel<SignInModel>().todayDKSignIn;
        BuyManager.SavePrize(todayDKSignIn.prize, PrizeSource.SignIn);
    }

    public void ChangeTodaySignIn(params object[] args)
    {
        // args[0] is parsed from its string form, so 1 and "1" both work; a non-numeric value
        // throws FormatException.
        int isTodaySignIn = int.Parse(args [0].ToString ());
        GetModel<SignInModel>().IsTodaySignIn = isTodaySignIn;
        EncryptedPlayerPrefs.SetInt("xyy2_SignIn_Headxyy2_SignIn_IsTodaySignIn",isTodaySignIn);
    }

    public void ChangeSignInDays(params object[] args)
    {
        int isTodaySignIn = int.Parse(args [0].ToString ());
        var model = GetModel<SignInModel>();
        // 0 restarts the streak and any other value adds one day. Example: SignInDays 3 with
        // argument 1 becomes 4.
        if (isTodaySignIn==0)
        {
            model.SignInDays = 0;
        }
        else
        {
            model.SignInDays++;
        }
        EncryptedPlayerPrefs.SetInt("xyy2_SignIn_Headxyy2_SignIn_SignInDays",model.SignInDays);
    }
}
