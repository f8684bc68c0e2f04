/*
 * Each frame reads two vertical axes and pitches the boom and the bucket about local X at speed
 * degrees per second, scaled by frame time. Input within ±0.25 is ignored. Each direction moves a
 * part only while its Euler X angle lies in a band that wraps through 0/360.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class DiggerController : MonoBehaviour
{
    public GameObject bucket;

    public GameObject boom;

    public float speed;

    private float boomValue;

    private float bucketValue;

    private void Update()
    {
        boomValue = CrossPlatformInputManager.GetAxis("Vertical");
        bucketValue = CrossPlatformInputManager.GetAxis("Vertical1");
        OnValueChanged(boomValue, bucketValue);
    }

    private void OnValueChanged(float input, float input1)
    {
        if (input > 0.25f)
        {
            // Raising is allowed while X is at least 272 or at most 36. Lowering, below, is
            // allowed from 270 up to 360, and at exactly 0.
            if (boom.transform.localEulerAngles.x >= 272 || boom.transform.localEulerAngles.x <= 36 )
            {
               boom.transform.Rotate(Vector3.right * (-speed * Time.deltaTime));
            }
        }
        if (input < -0.25f)
        {
            if (boom.transform.localEulerAngles.x >= 270 || boom.transform.localEulerAngles.x <= 0 )
            {
                boom.transform.Rotate(Vector3.right * (speed * Time.deltaTime));
            }
        }
        if (input1 > 0.25)
        {           
            // The bucket raises in 350 to 360 and 0 to 85, and lowers in 347 to 360 and 0 to 80.
            if (bucket.transform.localEulerAngles.x >= 350 || bucket.transform.localEulerAngles.x <= 85)
            {
                bucket.transform.Rotate(Vector3.right * (-speed * Time.deltaTime));
            }
           
        }
        if (input1 < -0.25)
        {
          if(bucket.transform.localEulerAngles.x >= 347 || bucket.transform.localEulerAngles.x <= 80)
            {
                bucket.transform.Rotate(Vector3.right * (speed * Time.deltaTime));
            }
        }
    }
}
