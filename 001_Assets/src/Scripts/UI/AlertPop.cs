/*
 * Component whose Start and Update methods are empty; it holds no state or behaviour.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 弹窗ui界面,加钻石和星星的界面
/// </summary>
public class AlertPop : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {

    }
}
