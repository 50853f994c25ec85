/*
 * Loads the sign-in state and picks today's reward. InitModelData reads the signed-today flag and
 * day count from EncryptedPlayerPrefs and computes Today as a position in the weekly cycle. It
 * then chooses the first-week table SignIn1 or the later table SignIn2, stores it as the model
 * list, and looks up the entry whose day equals Today.
 */
using System.Collections.Generic;
using UnityEngine;
using DKPro;
public class SignInModel : BaseModel
{
    public DKPro.DKSignIn todayDKSignIn;
    public SignInModel() : base(typeof(SignInModel)) { }

    public int IsTodaySignIn{
        get ; set ;
    }

    public int IsFirstSeven{
        get ; set ;
    }

    public int SignInDays{
        get ; set ;
    }

    public int Today{
        get ; set ;
    }

    public override void InitModelData()
    {
        base.InitModelData();
        IsTodaySignIn = EncryptedPlayerPrefs.GetInt("xyy2_SignIn_Headxyy2_SignIn_IsTodaySignIn", 0);
        SignInDays = EncryptedPlayerPrefs.GetInt("xyy2_SignIn_Headxyy2_SignIn_SignInDays", 0);

        List<DKPro.DKSignIn> baseList;
        if (IsTodaySignIn == 1) {
            // When today is already signed, SignInDays includes today. Example: 7 days gives Today
            // 7 and still uses SignIn1, while 8 gives Today 1 and SignIn2.
            Today = ((SignInDays - 1) % 7) + 1;
            if (SignInDays <= 7) {
                baseList = SerializeUtil.DeSerializeList<DKPro.DKSignIn>("Data/SignIn1");
            } else {
                baseList = SerializeUtil.DeSerializeList<DKPro.DKSignIn>("Data/SignIn2");
            }
            IsFirstSeven = (SignInDays <= 7)?1:0;
        } else {
            // When today is not signed yet, Today is the next day. Example: 6 days gives Today 7
            // with SignIn1, while 7 gives Today 1 with SignIn2.
            Today = (SignInDays % 7) + 1;
            if (SignInDays <= 6) {
                baseList = SerializeUtil.DeSerializeList<DKPro.DKSignIn>("Data/SignIn1");
            } else {
                baseList = SerializeUtil.DeSerializeList<DKPro.DKSignIn>("Data/SignIn2");
            }
            IsFirstSeven = (SignInDays <= 6)?1:0;
        }
        SetList (baseList);
        ChangeToday(baseList);
    }

    /// <summary>
    /// The first entry whose day matches wins. If no entry matches, todayDKSignIn keeps its
    /// previous value.
    /// </summary>
    public void ChangeToday(List<DKPro.DKSignIn> baseList)
    {
        for (int i = 0; i < baseList.Count; i++)
        {
            if (baseList[i].day == Today)
            {
                todayDKSignIn = baseList[i];
                break;
            }
        }
    }
}
