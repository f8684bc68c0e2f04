using UnityEngine;

public class bubbleEffect : MonoBehaviour
{
    public float speed = 4f;
    public float amount = 0.05f;

    private Vector3 size;
    private float time;

    private void Start()
    {
        size = transform.localScale;
    }

    /// <summary>
    /// Pulses the button about its size on unscaled time, so it still runs while the game is paused.
    /// </summary>
    private void Update()
    {
        time += Time.unscaledDeltaTime;
        transform.localScale = size * (1 + amount * Mathf.Sin(time * speed));
    }
}
