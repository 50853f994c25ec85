/*
 * Unity component holding two object references and a flag, with no behaviour.
 */
using UnityEngine;

public class KTPlaySocial : MonoBehaviour
{
    public GameObject socialBtn;

    public GameObject tipPoint;

    private bool bNotificationEnable = false;
}
