/*
 * Raises or lowers the lifter along its local up axis from the Vertical_1 axis, outside a ±0.25
 * dead zone. It moves at speed units per second, scaled by frame time, while its local Y stays
 * within limits.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class ForkLiftController : MonoBehaviour
{
    public GameObject lifter;

    public float speed;

    private float value;
       
    void Update()
    {
        value = CrossPlatformInputManager.GetAxis("Vertical_1");
        OnValueChanged(value);
    }

    public void OnValueChanged(float input)
    {
        if(input > 0.25)
        {
             // Raising runs from -2.347189 up to just below 2, so the last step can end slightly
             // above 2. The lowering limit of 2.13257 still covers that overshoot.
             if(  lifter.transform.localPosition.y >= -2.347189f)
            {
                if (lifter.transform.localPosition.y < 2f)
                {
                    lifter.transform.Translate(Vector3.up * (speed * Time.deltaTime));
                }
            }
               
        }
        if(input < -0.25)
        {
            if(lifter.transform.localPosition.y >= -2.3f)
            {
                if(lifter.transform.localPosition.y <= 2.13257f)
                {
                    lifter.transform.Translate(Vector3.up * (-speed * Time.deltaTime));
                }
            }                
        }   

    }
}
