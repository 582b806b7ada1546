// The host: does Unity's part and no more. It runs the game's start, loads the first scene (or the one
// named as the first argument; the second is the build, ANDROID or WEBGL) and plays frames, reading the player's input from standard input, one command
// a line: key <KeyCode>, touch <x> <y> <TouchPhase>, click <Script>.<method> [argument], click <Slider> <value>,
// wait <seconds>, show.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

const float Step = 1 / 60f;
CultureInfo invariant = CultureInfo.InvariantCulture;
Assembly game = typeof(Globals).Assembly;

Engine.Boot(game);
SceneManager.LoadScene(args.Length > 0 ? args[0] : "IxnoRaIntro");
Engine.Frame(Step);
if (args.Length > 1)
    ((Globals)Object.FindObjectsOfType(typeof(Globals))[0]).BuildMode = args[1];
Engine.Frame(Step);

string line;
while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    try
    {
        switch (words.FirstOrDefault())
        {
            case "key":
                Engine.PressKey(Enum.Parse<KeyCode>(words[1]));
                break;
            case "touch":
                Engine.Touch(new Vector2(float.Parse(words[1], invariant), float.Parse(words[2], invariant)), Enum.Parse<TouchPhase>(words[3]));
                break;
            case "wait":
                for (int frames = Math.Max(1, (int)Math.Round(double.Parse(words[1], invariant) / Step)); frames > 0 && !Engine.QuitRequested; frames--)
                    Engine.Frame(Step);
                break;
            case "click":
                Click(words[1], words.Length > 2 ? words[2] : null);
                Engine.Frame(Step);
                break;
            case "show":
                Show();
                break;
            case null:
                break;
            default:
                Console.WriteLine("commands: key <KeyCode> | touch <x> <y> <TouchPhase> | click <Script>.<method> [argument] | click <Slider> <value> | wait <seconds> | show");
                break;
        }
    }
    catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException || e is InvalidCastException)
    {
        Console.WriteLine("? " + e.Message);
    }
}

// What a button, toggle, slider or input field does: calls the method on the active component of the
// script; a target without a method is a slider, set to the argument.
void Click(string target, string argument)
{
    if (!target.Contains('.'))
    {
        (GameObject.Find(target)?.GetComponent<Slider>() ?? throw new ArgumentException("no active slider " + target)).value = float.Parse(argument, invariant);
        return;
    }
    string[] parts = target.Split('.');
    Type script = game.GetType(parts[0]) ?? throw new ArgumentException("no script " + parts[0]);
    MethodInfo method = script.GetMethod(parts[1]) ?? throw new ArgumentException("no method " + target);
    Object component = Object.FindObjectsOfType(script).FirstOrDefault() ?? throw new ArgumentException("no active " + parts[0]);
    object[] arguments = method.GetParameters().Select(p => Convert.ChangeType(argument, p.ParameterType, invariant)).ToArray();
    try
    {
        method.Invoke(component, arguments);
    }
    catch (TargetInvocationException e)
    {
        Debug.Log(e.InnerException);
    }
}

// The screen: the scene, each active Text that says something, each active object that is drawn.
void Show()
{
    Console.WriteLine("scene " + SceneManager.GetActiveScene().name);
    foreach (Text text in Object.FindObjectsOfType(typeof(Text)).Cast<Text>().Where(t => t.text.Length > 0))
        Console.WriteLine(text.name + ": " + text.text.Replace("\n", " / "));
    foreach (Renderer renderer in Object.FindObjectsOfType(typeof(Renderer)).Cast<Renderer>().Where(r => r.enabled))
        Console.WriteLine(string.Format(invariant, "{0} ({1:0.##}, {2:0.##})", renderer.name, renderer.transform.position.x, renderer.transform.position.y));
}
