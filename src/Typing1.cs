using UnityEngine;
using UnityEngine.UI;

public class Typing1 : MonoBehaviour
{
    private Text text;
    private string message = "";
    private float delay;
    private float timer;
    private int typed;

    /// <summary>
    /// Types message into this object's Text, one letter every letterDelay seconds; a new call
    /// starts over.
    /// </summary>
    public void Typer(string message, float letterDelay)
    {
        text = GetComponent<Text>();
        this.message = message;
        delay = letterDelay;
        timer = 0;
        typed = 0;
        text.text = "";
    }

    private void Update()
    {
        // Stops once another script writes the Text, such as CarChange's "Unlock It First".
        if (typed >= message.Length || text.text != message.Substring(0, typed))
            return;

        timer += Time.deltaTime;
        while (timer >= delay && typed < message.Length)
        {
            timer -= delay;
            typed++;
        }
        text.text = message.Substring(0, typed);
    }
}
