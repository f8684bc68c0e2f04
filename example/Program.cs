// The start: plays Unity's part for the game's scripts. It loads "Level Selection", then takes one
// command a line from standard input (see README.md) and prints what a player would see.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

public static class Program
{
    /// <summary>
    /// Registers every scene builder before Main's first Host.Load; a name with no builder would
    /// otherwise load an empty scene.
    /// </summary>
    static Program()
    {
        Scenes.Register();
    }

    public static void Main()
    {
        // Load only builds the objects; their Awake and Start wait for the first Frame, so nothing
        // runs until a run command.
        Host.Load("Level Selection");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            Execute(line);
        }
    }

    public static void Execute(string line)
    {
        // Runs of spaces collapse, so a blank or all-space line yields no words and is skipped.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return;
        try
        {
            switch (words[0])
            {
                // Everything after the command word is the name, so names with spaces work: "load
                // Level Selection" gives "Level Selection".
                case "load": Host.Load(line.Trim().Substring(4).Trim()); break;
                // Each frame is 0.02 s, so "run 50" advances one second of game time at a
                // timeScale of 1.
                case "run": for (int i = int.Parse(words[1]); i > 0; i--) Host.Frame(0.02f); break;
                case "call": Call(Find(words[1]), words[2], words.Length > 3 ? words[3] : null); break;
                case "set": Set(Find(words[1]), words[2], words[3]); break;
                case "pref":
                    // A value that parses as an integer is stored with SetInt and any other with
                    // SetString; the prefs keep that type, so "pref k 5" is then found by GetInt
                    // and not by GetString.
                    if (int.TryParse(words[2], out int number))
                        PlayerPrefs.SetInt(words[1], number);
                    else
                        PlayerPrefs.SetString(words[1], words[2]);
                    break;
                // Parsing is case-sensitive against the KeyCode names.
                case "key": Host.Press(Enum.Parse<KeyCode>(words[1])); break;
                case "axis": CrossPlatformInputManager.SetAxis(words[1], float.Parse(words[2], CultureInfo.InvariantCulture)); break;
                case "net": Application.internetReachability = words[1] == "on" ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable; break;
                case "show": Show(words.Length > 1 ? words[1] : null); break;
                default: Console.WriteLine("unknown command: " + words[0]); break;
            }
        }
        catch (Exception e)
        {
            // Reflection wraps a script's exception in TargetInvocationException, so the inner
            // message is printed; missing words, bad numbers and unknown names also end here
            // rather than stopping the loop.
            Console.WriteLine("error: " + (e.InnerException ?? e).Message);
        }
    }

    private static GameObject Find(string name)
    {
        return Host.Find(name) ?? throw new ArgumentException("no object named " + name);
    }

    /// <summary>
    /// Calls a public method of the object or of one of its components, as a button's OnClick does.
    /// </summary>
    private static void Call(GameObject obj, string methodName, string arg)
    {
        // The GameObject itself is searched first, then its components in the order they were
        // added, Transform first; the first match wins.
        foreach (object target in obj.GetComponents<Component>().Prepend<object>(obj))
        {
            // Matches by name and parameter count only: none without an argument, one with it;
            // among same-count overloads the first that GetMethods returns is used.
            MethodInfo method = target.GetType().GetMethods().FirstOrDefault(m => m.Name == methodName && !m.IsGenericMethod && m.GetParameters().Length == (arg == null ? 0 : 1));
            if (method != null)
            {
                // The text is converted to the parameter's type with the invariant culture, so
                // "call Obj M 2.5" passes 2.5 to a float parameter.
                method.Invoke(target, arg == null ? null : new[] { Convert.ChangeType(arg, method.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) });
                return;
            }
        }
        Console.WriteLine("no method " + methodName + " on " + obj.name);
    }

    private static void Set(GameObject obj, string fieldName, string value)
    {
        // Only public fields of components are searched, not properties and not the GameObject
        // itself; the first component that has the field takes the value.
        foreach (Component component in obj.GetComponents<Component>())
        {
            FieldInfo field = component.GetType().GetField(fieldName);
            if (field != null)
            {
                field.SetValue(component, Convert.ChangeType(value, field.FieldType, CultureInfo.InvariantCulture));
                return;
            }
        }
        Console.WriteLine("no field " + fieldName + " on " + obj.name);
    }

    private static void Show(string name)
    {
        Console.WriteLine("scene: " + Host.sceneName);
        // With no name, every object in the scene is printed in creation order, inactive ones
        // included; with a name, only the first object so named.
        foreach (GameObject obj in name == null ? Host.objects.ToArray() : new[] { Find(name) })
        {
            Transform t = obj.transform;
            string line = obj.name + (obj.activeSelf ? " active" : " inactive") + " pos " + t.localPosition + " rot " + t.localEulerAngles + " scale " + t.localScale;
            foreach (Component component in obj.GetComponents<Component>())
            {
                if (component is Text text)
                    line += " text \"" + text.text + "\"";
                if (component is TextMeshProUGUI textMesh)
                    line += " text \"" + textMesh.text + "\"";
                if (component is Button button)
                    line += " interactable " + button.interactable;
                if (component is Light light)
                    line += " shadows " + light.shadows;
                // Any Behaviour switched off is listed by its type name.
                if (component is Behaviour behaviour && !behaviour.enabled)
                    line += " disabled " + component.GetType().Name;
            }
            Console.WriteLine(line);
        }
    }
}
