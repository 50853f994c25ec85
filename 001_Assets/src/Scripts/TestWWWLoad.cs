/*
 * Loads the old session data, then builds a login form. The form carries a device id and a user id
 * encrypted with DES, using the device id as the key. The form is handed to WWWLoadModelSet. The
 * success handler decrypts the response with the same device id and logs it.
 */
using UnityEngine;

public class TestWWWLoad : MonoBehaviour
{
    WWWLoadModel loginModel;
    WWWLoadModel registerModel;
 
	// Use this for initialization
	void Start () {

        OldPlayerSessionSet os = new OldPlayerSessionSet();
        os.AutoLoad();
        loginTest();
        WWWLoadModelSet.Instance.AddWWWLoadModel(registerModel);
        WWWLoadModelSet.Instance.AddWWWLoadModel(loginModel);
	}
	
    void loginTest()
    {
        WWWForm wWWForm = new WWWForm();

        string key1 = "deviceId";
        string key2 = "userId";

        string value1 = "TEST_DEVICE_ID_PLACEHOLDER";
        string value2 = "553";

        wWWForm.AddField(key1, value1);
        // The key for encrypting the user id is the device id value itself.
        wWWForm.AddField(key2, EncryptUtil.EncryptDES(value2, value1));
        loginModel = WWWLoadModel.GenerateInstance(NetConstants.testServerandPort + NetConstants.Interface2, wWWForm, loginSuccess, delegate 
        {
        });
        
    }


    void loginSuccess(WWW www)
    {
        if (www == null)
        { return; }
        
        // The decrypt key must be the same device id literal that loginTest used, or the text will
        // not decrypt.
        string str = EncryptUtil.DecrptDES(www.text, "TEST_DEVICE_ID_PLACEHOLDER");
        HDebug.Log(str);
    }

    void loginFailure()
    {
    }
    /// <summary>
    /// Builds a register request the same way: deviceId is sent in plain text, and accountType is
    /// encrypted with the device id as key.
    /// </summary>
    void registerTest()
    {
        WWWForm wWWForm = new WWWForm();

        string key1 = "deviceId";
        string key2 = "accountType";

        string value1 = "1111111111111111111111111111";
        string value2 = "0";

        wWWForm.AddField(key1, value1);
        wWWForm.AddField(key2, EncryptUtil.EncryptDES(value2, value1));
        registerModel = WWWLoadModel.GenerateInstance(NetConstants.testServerandPort + NetConstants.Interface1, wWWForm, registerSuccess, delegate 
        { 
            Debug.Log("failure");
          });
        
    }

    void registerSuccess(WWW www)
    {
        if (www == null)
        { return; }


        string deviceId = "1111111111111111111111111111";



        // Must match value1 in registerTest for the response to decrypt.
        string result = EncryptUtil.DecrptDES(www.text, deviceId);
        Debug.Log(result);
    }

}
