// The start: does the host's part that Unity and the player would do. It loads the menu scene,
// runs the game a frame at a time and turns each line read from standard input into a press, a
// key, a contact, or a look at what the screen and PlayerPrefs hold (see README).
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Host
{
    const float FrameSeconds = 1f / 60f;

    static Host() => SceneManager.sceneLoaded += Scenes.Build;

    public static void Main()
    {
        bool quit = false;
        Application.quitting += () => quit = true;
        Load(0);
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
            Run(line);
    }

    /// <summary>Loads a scene as the game does and runs the frame that builds it.</summary>
    public static void Load(int sceneBuildIndex)
    {
        SceneManager.LoadScene(sceneBuildIndex);
        Player.Frame(FrameSeconds);
    }

    /// <summary>Any object of the scene by name, shown or hidden.</summary>
    public static GameObject Find(string name) =>
        Object.FindObjectsOfType<Transform>(true).FirstOrDefault(t => t.gameObject.name == name)?.gameObject;

    /// <summary>What a line names, or null after a line saying it is not there.</summary>
    static T Found<T>(T thing, string name) where T : class
    {
        if (thing == null)
            Console.WriteLine(name + ": not found");
        return thing;
    }

    /// <summary>Carries out one line, then runs a frame.</summary>
    public static void Run(string line)
    {
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        BikeControl bike = Object.FindObjectOfType<BikeControl>();
        switch (w.FirstOrDefault())
        {
            case null:
                break;
            case "key":
                Player.ReleaseKey(Enum.Parse<KeyCode>(w[1]));
                break;
            case "wait":
                for (int i = (int)(Number(w[1]) * 60); i > 0; i--)
                    Player.Frame(FrameSeconds);
                break;
            case "ride":
                bike.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, Number(w[1]) / 3.6f);
                break;
            case "enter":
                Found(GameObject.Find(w[1]), w[1])?.SendMessage("OnTriggerEnter", bike.GetComponent<Collider>());
                break;
            case "hit":
                GameObject other = Found(GameObject.Find(w[1]), w[1]);
                if (other == null)
                    break;
                other.SendMessage("OnCollisionEnter", new Collision(bike.gameObject));
                bike.gameObject.SendMessage("OnCollisionEnter", new Collision(other));
                break;
            case "slide":
                Found(GameObject.Find(w[1])?.GetComponent<Slider>(), w[1])?.value = Number(w[2]);
                break;
            case "show":
                foreach (Text text in Object.FindObjectsOfType<Text>())
                    Console.WriteLine(text.gameObject.name + ": " + text.text);
                break;
            case "active":
                if (Found(Find(w[1]), w[1]) is GameObject named)
                    Console.WriteLine(w[1] + ": " + named.activeInHierarchy);
                break;
            case "pref":
                string key = w[1];
                Console.WriteLine(key + ": " + (PlayerPrefs.GetString(key) != "" ? PlayerPrefs.GetString(key)
                    : PlayerPrefs.GetFloat(key) != 0 ? PlayerPrefs.GetFloat(key).ToString(CultureInfo.InvariantCulture)
                    : PlayerPrefs.GetInt(key).ToString()));
                break;
            default:
                Press(w[0], w.Skip(1).Select(int.Parse).Cast<object>().ToArray());
                break;
        }
        Player.Frame(FrameSeconds);
    }

    static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    /// <summary>A button press: Type.Method on the first active component of that type.</summary>
    static void Press(string call, object[] args)
    {
        string[] parts = call.Split('.');
        Type type = Found(typeof(BikeControl).Assembly.GetType(parts[0]), parts[0]);
        MethodInfo method = type == null ? null : Found(type.GetMethod(parts.Last()), call);
        Object target = method == null ? null : Found(Object.FindObjectOfType(type), parts[0] + " on screen");
        if (target == null)
            return;
        try
        {
            method.Invoke(target, args);
        }
        catch (TargetInvocationException e)
        {
            Console.WriteLine(e.InnerException);
        }
    }
}
