/*
 * Makes an object bob, rock and pulse around its starting local transform, which is captured in
 * Start. One sine drives all three, advanced 0.1 radians per FixedUpdate, so a full cycle takes
 * about 63 steps.
 */
using UnityEngine;

public class AnimateScript : MonoBehaviour
{
    private float fCurrent_pos_Y;
    private float fCurrent_angle_Z;
    private float fCurrent_scale;

    private Vector3 vStorePos;
    private Vector3 vStoreAngle;
    private Vector3 vStoreScale;

    private float f_up_Sin;
    private float fSin;
    private float f_up_Sin_step = 0.1f;

    void Start()
    {

        vStorePos = this.transform.localPosition;
        vStoreAngle = this.transform.localEulerAngles;
        vStoreScale = this.transform.localScale;
    }

    void FixedUpdate()
    {
        f_up_Sin += f_up_Sin_step;
        fSin = Mathf.Sin(f_up_Sin);
        // Height adds up the sine, so it stays roughly between 0 and 0.1 above the start, because
        // the running sum peaks near 20. Tilt swings ±4 degrees and x/y scale ±0.05.
        fCurrent_pos_Y += 0.005f*fSin;
        fCurrent_angle_Z = 4f*fSin;
        fCurrent_scale = 0.05f*fSin;

        this.transform.localPosition = vStorePos + new Vector3(0f, fCurrent_pos_Y, 0f);
        this.transform.localEulerAngles = vStoreAngle + new Vector3(0f, 0f , fCurrent_angle_Z);
        this.transform.localScale = vStoreScale + new Vector3(fCurrent_scale, fCurrent_scale, 0f);
    }

}
