/*
 * Unity component holding one screenshot button transform, with no behaviour.
 */
using UnityEngine;

public class KTPlayScreenShot : MonoBehaviour
{
    public Transform screenShotBtn;
}
