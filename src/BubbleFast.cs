/// <summary>
/// Pulses like bubbleEffect, but at speed 8, twice the default 4.
/// </summary>
public class BubbleFast : bubbleEffect
{
    private void Awake()
    {
        speed = 8f;
    }
}
