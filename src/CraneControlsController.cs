/*
 * Drives a crane from four cross-platform axes. The cab yaws freely about local Y, and the boom,
 * dipper and bucket pitch about local X. Each moving part turns only while its local Euler X angle
 * lies inside a band that wraps through 0/360. All turning uses speed scaled by frame time.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class CraneControlsController : MonoBehaviour
{
    public GameObject bucket;

    public GameObject boom;

    public GameObject cab;

    public GameObject dipper;

    public float speed;

    /// <summary>
    /// Dead-zone threshold set in the Inspector. An axis value must be above it, or below its
    /// negative, before any part moves.
    /// </summary>
    public float inputValue;

    private float cabRotationInput;
    private float dipperRotationInput;
    private float bucketRotationInput;
    private float boomRotationInput;

    void Start()
    {


    }
    
    void Update()
    {
       
        GetInput();
        craneInputControl(cabRotationInput,dipperRotationInput,bucketRotationInput,boomRotationInput);

    }
    private void GetInput()
    {
       
        cabRotationInput = CrossPlatformInputManager.GetAxis("Horizontal_crane1");
        dipperRotationInput = CrossPlatformInputManager.GetAxis("Vertical_crane1");
        bucketRotationInput = CrossPlatformInputManager.GetAxis("Horizontal_crane");
        boomRotationInput = CrossPlatformInputManager.GetAxis("Vertical_crane");
    }

    private void craneInputControl(float cabRotationInput, float dipperRotationInput, float bucketRotationInput, float boomRotationInput)
    {
        if (cabRotationInput > inputValue)
        {
            cab.transform.Rotate(Vector3.up * (speed * Time.deltaTime));
         }
        

        if (cabRotationInput < -inputValue)
        {            
            cab.transform.Rotate(Vector3.up * (-speed * Time.deltaTime));
           
        }

        if(boomRotationInput > inputValue)
        {            
            // Raising turns the boom negatively while X is at least 346 or at most 35. Lowering
            // turns it positively while X is at least 340 or at most 10.
            if (boom.transform.localEulerAngles.x >= 346 || boom.transform.localEulerAngles.x <= 35)
            {
                boom.transform.Rotate(Vector3.right * (-speed * Time.deltaTime));
            }
        }
        if(boomRotationInput < -inputValue)
        {
            if (boom.transform.localEulerAngles.x >= 340 || boom.transform.localEulerAngles.x <= 10)
            {
                boom.transform.Rotate(Vector3.right * (speed * Time.deltaTime));
            }

        }

       if(dipperRotationInput > inputValue)
        {
            // The dipper's band is wide: raising is allowed from 272 up through 360 and on to 36,
            // so it can cover about 124 degrees.
            if (dipper.transform.localEulerAngles.x >= 272 || dipper.transform.localEulerAngles.x <= 36)
            {
                dipper.transform.Rotate(Vector3.right * (-speed * Time.deltaTime));
            }
        }
       if(dipperRotationInput < -inputValue)
        {
            // Lowering is allowed from 270 up to 360, and at exactly 0.
            if (dipper.transform.localEulerAngles.x >= 270 || dipper.transform.localEulerAngles.x <= 0)
            {
                dipper.transform.Rotate(Vector3.right * (speed * Time.deltaTime));

            }
        }

       if(bucketRotationInput > inputValue)
        {
            if (bucket.transform.localEulerAngles.x >= 275 || bucket.transform.localEulerAngles.x <= 70)
            {
                bucket.transform.Rotate(Vector3.right * (-speed * Time.deltaTime));
            }
        }
       // Raising the bucket is allowed in 275 to 360 and 0 to 70. Lowering uses the slightly
       // offset band of 272 to 360 and 0 to 65.
       if(bucketRotationInput < -inputValue)
        {
            if (bucket.transform.localEulerAngles.x >= 272 || bucket.transform.localEulerAngles.x <= 65)
            {
                bucket.transform.Rotate(Vector3.right * (speed * Time.deltaTime));
            }
        }

    }
   
}
