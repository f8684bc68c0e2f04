/*
 * Turns this object to face targets[targetCounter] every frame and deactivates it once the counter
 * reaches the end of the array. targetCounter is public and reachable through the static instance.
 */
using UnityEngine;

public class FollowArrowScript : MonoBehaviour
{
    public Transform[] targets;
    public static FollowArrowScript instance;
    [HideInInspector]
    public int targetCounter;    
    
    void Start()
    {
        instance = this;
        targetCounter = 0;
    }
       
    void Update()
    {
        if (targetCounter < targets.Length)        
        transform.LookAt(targets[targetCounter]);
        else
        {
            gameObject.SetActive(false);
        }
    }
}
