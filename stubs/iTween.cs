// Stand-in for the iTween tweening library: each tween is a component on the object it moves, run
// frame by frame on scaled time and removed when done.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        linear
    }

    private Hashtable args;
    private bool punch;
    private Vector3 from;
    private float elapsed;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hashtable = new Hashtable();
        for (int i = 0; i < args.Length; i += 2)
            hashtable[args[i]] = args[i + 1];
        return hashtable;
    }

    /// <summary>
    /// Moves to the given x, y and z linearly, the only ease the scripts use.
    /// </summary>
    public static void MoveTo(GameObject target, Hashtable args)
    {
        target.AddComponent<iTween>().args = args;
    }

    /// <summary>
    /// Kicks the scale out by the given amounts and brings it back by the end of the time.
    /// </summary>
    public static void PunchScale(GameObject target, Hashtable args)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.args = args;
        tween.punch = true;
    }

    private bool isLocal
    {
        get { return args.ContainsKey("islocal") && (bool)args["islocal"]; }
    }

    private float Get(string key, float fallback)
    {
        return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;
    }

    private void Start()
    {
        from = punch ? transform.localScale : isLocal ? transform.localPosition : transform.position;
    }

    private void Update()
    {
        elapsed += Time.deltaTime;
        float t = Math.Min(elapsed / Get("time", 1), 1f);
        if (punch)
        {
            Vector3 amount = new Vector3(Get("x", 0), Get("y", 0), Get("z", 0));
            transform.localScale = from + amount * (MathF.Sin(t * MathF.PI * 4) * (1 - t));
        }
        else
        {
            Vector3 to = new Vector3(Get("x", from.x), Get("y", from.y), Get("z", from.z));
            Vector3 point = t >= 1 ? to : Vector3.Lerp(from, to, t);
            if (isLocal)
                transform.localPosition = point;
            else
                transform.position = point;
        }
        if (t >= 1)
            Destroy(this);
    }
}
