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
        Object.FindObjectsOfType<Transform>(true).First(t => t.gameObject.name == name).gameObject;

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
                GameObject.Find(w[1]).SendMessage("OnTriggerEnter", bike.GetComponent<Collider>());
                break;
            case "hit":
                GameObject other = GameObject.Find(w[1]);
                other.SendMessage("OnCollisionEnter", new Collision(bike.gameObject));
                bike.gameObject.SendMessage("OnCollisionEnter", new Collision(other));
                break;
            case "slide":
                GameObject.Find(w[1]).GetComponent<Slider>().value = Number(w[2]);
                break;
            case "show":
                foreach (Text text in Object.FindObjectsOfType<Text>())
                    Console.WriteLine(text.gameObject.name + ": " + text.text);
                break;
            case "active":
                Console.WriteLine(w[1] + ": " + Find(w[1]).activeInHierarchy);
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
        Type type = typeof(BikeControl).Assembly.GetType(parts[0]);
        try
        {
            type.GetMethod(parts[1]).Invoke(Object.FindObjectOfType(type), args);
        }
        catch (TargetInvocationException e)
        {
            Console.WriteLine(e.InnerException);
        }
    }
}
