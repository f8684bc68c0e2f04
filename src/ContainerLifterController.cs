/*
 * Drives a container lifter from four input axes, using a ±0.25 dead zone. The boom yaws about
 * local Y with no limit, and the bucket turns about local Z inside angle bands. Three telescoping
 * arms slide along local X. They extend in sequence: arm2 waits for isarm1, and arm3 waits for
 * isarm2. When retracting, every arm in its range moves together. JackMovement and HookMovement
 * both use jackcount to toggle the jack between two local heights.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class ContainerLifterController : MonoBehaviour
{
    public GameObject boom;

    public GameObject bucket;

    public GameObject arm1;

    public GameObject arm2;

    public GameObject arm3;

    public GameObject jack;

    public GameObject roop;

    public GameObject megnat;

    public float speed;

    public float speed1;

    private float boomValue;

    private float bucketValue;

    private float armsValue;

    private float lifterValue;

    private float arm1Value;

    private float arm2Value;

    private float arm3Value;

    /// <summary>
    /// 0 means the next call moves the jack to local y 0.78 and sets it to 1; 1 means the next call
    /// moves it to 1.7 and resets it to 0.
    /// </summary>
    private int jackcount ;

    
    void Start()
    {
        jackcount = 0;
    }

    void Update()
    {
        boomValue = CrossPlatformInputManager.GetAxis("Horizontal_1");
        bucketValue = CrossPlatformInputManager.GetAxis("Vertical_1");
        armsValue = CrossPlatformInputManager.GetAxis("Vertical_2");
        lifterValue = CrossPlatformInputManager.GetAxis("Vertical_3");
        OnValueChanged(boomValue, bucketValue, armsValue);
        
    }
    
    private void OnValueChanged(float boomValueChange, float bucketValueChange, float armsValueChange)
    {
       
        // The boom has no angle limit, so it can turn a full circle either way at speed1.
        if (boomValue > 0.25f)
        {
              boom.transform.Rotate(Vector3.up * (speed1 * Time.deltaTime));           
        }
        if (boomValue < -0.25f)
        {
                boom.transform.Rotate(Vector3.up * (-speed1 * Time.deltaTime));           
        }
        if (bucketValue > 0.25)
        {
            // Positive input turns the bucket while Z is at least 355 or at most 35, a band that
            // wraps through 0. Negative input turns it back while Z is at most 85.
            if (bucket.transform.localEulerAngles.z >= 355 || bucket.transform.localEulerAngles.z <= 35)
            {
                bucket.transform.Rotate(Vector3.forward * (speed1 * Time.deltaTime));
            }

        }
        if (bucketValue < -0.25)
        {
            if (bucket.transform.localEulerAngles.z >= 360 || bucket.transform.localEulerAngles.z <= 85)
            {
                bucket.transform.Rotate(Vector3.forward *  (-speed1 * Time.deltaTime));
            }
          
        }
        if (armsValue > 0.25)
        {
            // arm1 extends while its local X is in [10, 20). isarm1 becomes true only when a step
            // leaves arm1 strictly between 20 and 21, and nothing in this class clears it
            // afterwards.
            if (arm1.transform.localPosition.x >= 10)
            {
                if (arm1.transform.localPosition.x < 20)
                {
                    arm1.transform.Translate(Vector3.right * (speed * Time.deltaTime));
                    if (arm1.transform.localPosition.x > 20)
                    {
                        if (arm1.transform.localPosition.x < 21)
                        {
                            isarm1 = true;
                        }
                    }
                }
            }
            // arm2 extends in [5, 13) once arm1 has finished. In the same way, it sets isarm2 when
            // a step lands between 13 and 14.
            if (arm2.transform.localPosition.x >= 5)
            {
                if (arm2.transform.localPosition.x < 13 && isarm1 == true)
                {
                    arm2.transform.Translate(Vector3.right * speed * Time.deltaTime);
                    if (arm2.transform.localPosition.x > 13)
                    {
                        if (arm2.transform.localPosition.x < 14)
                        {
                            isarm2 = true;
                        }
                    }
                }
            }
            // arm3 extends in [0, 13.5) only after isarm2 is set.
            if (arm3.transform.localPosition.x >= 0)
            {
                if (arm3.transform.localPosition.x < 13.5 && isarm2 == true)
                {
                    arm3.transform.Translate(Vector3.right * speed * Time.deltaTime);
                }
            }  
        }
        // Retraction ranges: arm3 moves while X is in [2, 16), arm2 in [7, 15) and arm1 in [12,
        // 22). All three can move in the same frame.
        if (armsValue < -0.25)
        {
            if (arm3.transform.localPosition.x >= 2)
            {
                if (arm3.transform.localPosition.x < 16)
                {
                    arm3.transform.Translate(Vector3.right * (-speed * Time.deltaTime));

                }
               
            }
            if (arm2.transform.localPosition.x >= 7)
            {
                if (arm2.transform.localPosition.x < 15)
                {
                    arm2.transform.Translate(Vector3.right * (-speed * Time.deltaTime));

                }
            }

            if (arm1.transform.localPosition.x >= 12)
            {
                if (arm1.transform.localPosition.x < 22)
                {
                    arm1.transform.Translate(Vector3.right * (-speed * Time.deltaTime));
                 }
               
            }
        }
    }
    public void JackMovement()
    {
        if (jackcount == 0)
        {
            // iTween moves the jack in local space with linear easing over 4 seconds.
            iTween.MoveTo(jack, iTween.Hash("y", 0.78f,"easetype",iTween.EaseType.linear,"islocal", true, "time", 4f));
            jackcount++;
        }
        else if (jackcount == 1){
            iTween.MoveTo(jack, iTween.Hash("y", 1.7f, "easetype", iTween.EaseType.linear, "islocal", true, "time", 4f));
            jackcount--;
        }
    }
    /// <summary>
    /// Shares jackcount with JackMovement, so a call to either one flips the same toggle.
    /// </summary>
    public void HookMovement()
    {
        if (jackcount == 0)
        {
            iTween.MoveTo(jack, iTween.Hash("y", 0.78f, "easetype", iTween.EaseType.linear, "islocal", true, "time", 4f));
            jackcount++;
        }
        else if (jackcount == 1)
        {
            iTween.MoveTo(jack, iTween.Hash("y", 1.7f, "easetype", iTween.EaseType.linear, "islocal", true, "time", 4f));
            jackcount--;
        }
    }
   

    /// <summary>
    /// Gates the extension order in OnValueChanged.
    /// </summary>
    private bool isarm1;

    private bool isarm2;

    private bool isarm3Back;

    private bool isarm2Back;
}
