/*
 * Drives a camera-based rendering effect. Awake stores the singleton, points the camera at the
 * screen, writes a fixed set of float parameters to the renderer's shared material, and then
 * leaves the GameObject inactive. SetFantasy2RenderTexture and SetFantasy2Screen switch the
 * camera's target and clear mode and reactivate the object. The parameters go to sharedMaterial,
 * so every renderer using that material sees them. Hash and Dic build collections from alternating
 * key and value arguments.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FantasyController : MonoBehaviour, FantasyControllerRemote
{
    public RenderTexture FantasyTarget;
    public Camera FantasyCamera;
    public MeshRenderer FantasyGo;
    /// <summary>
    /// Each Awake overwrites this field, so the most recently awakened component wins. It is null
    /// before any Awake runs.
    /// </summary>
    private static FantasyController instance = null;
    public static FantasyController Instance
    {
        get
        {
            return instance;
        }
    }

    void Awake()
    {
        instance = this;
        // SetFantasy2Screen activates the object, so DisactiveFantasy must come last for the
        // effect to start hidden.
        SetFantasy2Screen();             //设置渲染特效的Camera将数据渲染到屏幕上
        SetFantasyFactor();
        DisactiveFantasy();
    }

    void SetCameraClearFlags(CameraClearFlags flag)
    {
        FantasyCamera.clearFlags = flag;
    }

    /// <summary>
    /// 激活fantasy
    /// </summary>
    public void ActiveFantasy()
    {
        this.gameObject.SetActive(true);
    }

    /// <summary>
    /// 取消激活fantasy
    /// </summary>
    public void DisactiveFantasy()
    {
        // Any exception thrown by SetActive is caught and ignored.
        try
        {
            this.gameObject.SetActive(false);
        }
        catch { }
    }

    public void SetFantasy2RenderTexture()
    {
        // Renders into FantasyTarget and clears it to a solid colour each frame.
        FantasyCamera.targetTexture = FantasyTarget;
        SetCameraClearFlags(CameraClearFlags.Color);  //设置背景为纯色
        ActiveFantasy();
    }

    public void SetFantasy2Screen()
    {
        // A null targetTexture sends output to the screen. Clearing only depth keeps what other
        // cameras already drew underneath.
        FantasyCamera.targetTexture = null;
        SetCameraClearFlags(CameraClearFlags.Depth);  //只清除深度、渲染的结果为显示屏
        ActiveFantasy();
    }

    #region 设置特效渲染参数
    /// <summary>
    /// 设置渲染特效的参数，将渲染的结果应用到屏幕上
    /// </summary>
    public void SetFantasyFactor()
    {
        // Each value is converted through ToString and float.Parse, so 0.07 becomes 0.07f. A
        // repeated key would make Dictionary.Add throw.
        Dictionary<string, float> dic = Dic("_ParticleExp",  0.07,
                                            "_MagicNumber1", 6.36,
                                            "_MagicNumber2", 10,
                                            "_MagicNumber3", 2,
                                            "_MagicNumber4",    9.48,
                                            "_MagicNumber5",    1.24,
                                            "_MagicNumber6",    3.12,
                                            "_MagicNumber7", 5,
                                            "_MagicNumber8", 2.97,
                                            "_MagicNumber9", 0.81,
                                            "_MagicNumber10", 5,
                                            "_MagicNumber11", 1,
                                            "_MagicNumber12", 1.231,
                                            "_MagicNumber13", 1,
                                            "_ScreenOffX",96.73,
                                            "_ScreenOffY", 0,
                                            "_ScreenOffZ",-3.3);                                          

        foreach (KeyValuePair<string, float> kvp in dic)
        {
            FantasyGo.sharedMaterial.SetFloat(kvp.Key, kvp.Value);
        }
    }

    /// <summary>
    /// 选择设置指定的渲染特效参数
    /// </summary>
    /// <param name="dic"></param>
    public void SetFantasyFactor(Dictionary<string, float> dic)
    {
        foreach (KeyValuePair<string, float> Item in dic)
        {
            FantasyGo.sharedMaterial.SetFloat(Item.Key, Item.Value);
        }
    }

    /// <summary>
    /// 选择设置指定的渲染特效参数
    /// </summary>
    /// <param name="propertyname"></param>
    /// <param name="value"></param>
    public void SetFantasyFactor(string propertyname, float value)
    {
        FantasyGo.sharedMaterial.SetFloat(propertyname, value);
    }
    #endregion

    public static Hashtable Hash(params object[] args)
    {
        // The table is created before the odd-length check. An odd number of arguments returns
        // null, and a repeated key throws.
        Hashtable hashTable = new Hashtable(args.Length / 2);
        if (args.Length % 2 != 0)
        {
            return null;
        }
        else
        {
            for (int i = 0; i < args.Length - 1; i += 2)
                hashTable.Add(args[i], args[i + 1]);
            return hashTable;
        }
    }

    /// <summary>
    /// An odd number of arguments returns null. For example, Dic("a", 1, "b") gives null. Every
    /// value must parse as a float, or float.Parse throws.
    /// </summary>
    public static Dictionary<string, float> Dic(params object[] args)
    {
        if (args.Length % 2 != 0)       //异常
        {
            return null;
        }
        else
        {
            Dictionary<string, float> dic = new Dictionary<string, float>();
            for (int i = 0; i < args.Length - 1; i += 2)
            {
                dic.Add(args[i].ToString(), float.Parse(args[i + 1].ToString()));
            }
            return dic;
        }
    }
}
