/*
 * Each frame reads two cross-platform input axes and pitches the boom and the bucket about their
 * local X axis at speed degrees per second, scaled by frame time. Input within ±0.25 is ignored.
 * Each direction turns a part only while its local Euler X angle lies inside an allowed band that
 * wraps through 0/360.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class BulldozerController : MonoBehaviour
{
    public GameObject bucket;

    public GameObject boom;

    public float speed;

    private float boomValue;

    private float bucketValue;

    private void Update()
    {
        boomValue = CrossPlatformInputManager.GetAxis("Vertical1");
        bucketValue = CrossPlatformInputManager.GetAxis("Vertical2");
        OnValueChanged(boomValue,bucketValue);
    }

    private void OnValueChanged(float input, float input1)
    {
        if (input > 0.25f)
        {
            // Example: raising turns the boom negatively, so X runs 10, 5, 0, 359 and on down to
            // just under 340, where this test fails and raising stops. Lowering is then allowed
            // again, because 339 is at least 337.
            if (boom.transform.localEulerAngles.x >= 340 || boom.transform.localEulerAngles.x <= 36)
            {
                boom.transform.Rotate(Vector3.right * (-speed * Time.deltaTime));
            }
        }
        if (input < -0.25f)
        {
            if (boom.transform.localEulerAngles.x >= 337 || boom.transform.localEulerAngles.x <= 0)
            {
                boom.transform.Rotate(Vector3.right * (speed * Time.deltaTime));
            }
        }
        if (input1 > 0.25)
        {
            if (bucket.transform.localEulerAngles.x >= 350 || bucket.transform.localEulerAngles.x <= 43)
            {
                bucket.transform.Rotate(Vector3.right * (-speed * Time.deltaTime));
            }
        }
        if (input1 < -0.25)
        {
            if (bucket.transform.localEulerAngles.x >= 347 || bucket.transform.localEulerAngles.x <= 40)
            {
                bucket.transform.Rotate(Vector3.right * (speed * Time.deltaTime));
            }
           
        }
    }
}
