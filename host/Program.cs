using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Does the Unity player's part: loads scene 0, runs frames, and plays the player's typed commands,
/// one a line, from standard input.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Start();
        string line;
        while ((line = Console.ReadLine()) != null && Run(line)) { }
        if (line == null) Run("quit");
    }

    public static void Start()
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        if (SceneManager.sceneCountInBuildSettings == 0) Scenes.Build();
        SceneManager.LoadScene(0);
        Engine.Frame();
        Engine.Frame();
    }

    /// <summary>
    /// Runs one command in the frame it falls in, as the player's input. False once the player quits.
    /// </summary>
    public static bool Run(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return true;
        if (words[0] == "quit")
        {
            Engine.Quit();
            return false;
        }
        int frames = 1;
        Engine.Frame(() =>
        {
            try
            {
                frames = Command(words);
            }
            catch (Exception e)
            {
                bool typo = e is ArgumentException || e is FormatException || e is IndexOutOfRangeException;
                Console.WriteLine(typo ? e.Message : "error: " + e);
            }
        });
        for (int i = 1; i < frames; i++) Engine.Frame();
        if (words[0] == "show") Show();
        return true;
    }

    /// <summary>
    /// Does what the command says; returns how many frames it lasts.
    /// </summary>
    static int Command(string[] words)
    {
        string name = string.Join(" ", words.Skip(1));
        switch (words[0])
        {
            case "click": Click(words); break;
            case "press": Input.down.Add(name); break;
            case "axis": Input.axes[words[1]] = float.Parse(words[2]); break;
            case "speed": Car().speed = float.Parse(words[1]); break;
            case "enter": Find(name).SendMessage("OnTriggerEnter", Car().GetComponent<Collider>()); break;
            case "leave": Find(name).SendMessage("OnTriggerExit", Car().GetComponent<Collider>()); break;
            case "hit":
                var obj = Find(name);
                obj.SendMessage("OnCollisionEnter", new Collision { gameObject = Car().gameObject });
                Car().gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = obj });
                break;
            case "wait": return int.Parse(words[1]);
            case "show": break;
            case "scene": SceneManager.LoadScene(name); break;
            default: Console.WriteLine("unknown command: " + words[0]); break;
        }
        return 1;
    }

    static RCC_CarControllerV3 Car() =>
        UnityEngine.Object.FindObjectOfType<RCC_CarControllerV3>() ?? throw new ArgumentException("no car in this scene");

    static GameObject Find(string name) => GameObject.Find(name) ?? throw new ArgumentException("no active object named " + name);

    /// <summary>
    /// A tap on the button, at a point or at its centre. A raycast filter on it may swallow the tap.
    /// </summary>
    static void Click(string[] words)
    {
        bool at = words.Length > 3 && float.TryParse(words[^2], out _) && float.TryParse(words[^1], out _);
        string name = string.Join(" ", words.Skip(1).Take(words.Length - (at ? 3 : 1)));
        var button = UnityEngine.Object.FindObjectsOfType<Button>().FirstOrDefault(b => b.name == name)
            ?? throw new ArgumentException("no active button named " + name);
        var rect = button.GetComponent<RectTransform>();
        var point = at ? new Vector2(float.Parse(words[^2]), float.Parse(words[^1]))
            : rect ? new Vector2(rect.transform.position.x + rect.rect.x + rect.rect.width / 2, rect.transform.position.y + rect.rect.y + rect.rect.height / 2)
            : new Vector2();
        if (button.gameObject.GetComponents<ICanvasRaycastFilter>().All(f => f.IsRaycastLocationValid(point, null)))
            button.onClick.Invoke();
    }

    /// <summary>
    /// What the screen shows at the end of the frame: the active UI, the car and the camera.
    /// </summary>
    static void Show()
    {
        Console.WriteLine("screen of " + SceneManager.GetActiveScene().name);
        var canvas = GameObject.Find("Canvas");
        if (canvas) Print(canvas.transform, 1);
        var car = UnityEngine.Object.FindObjectOfType<RCC_CarControllerV3>();
        if (car) Console.WriteLine($"car: {car.name} HP {Scenes.hp.value}/{Scenes.maxHp.value}, speed {car.speed} km/h, position {car.transform.position}");
        var tempCar = UnityEngine.Object.FindObjectOfType<TempCar>();
        if (tempCar) Console.WriteLine("car: position " + tempCar.transform.position);
        var cam = UnityEngine.Object.FindObjectOfType<Camera>();
        var blur = UnityEngine.Object.FindObjectOfType<MobileBlur>();
        if (cam) Console.WriteLine("camera: position " + cam.transform.position + (blur && blur.enabled ? ", blurred" : ""));
    }

    static void Print(Transform t, int depth)
    {
        string line = new string(' ', 2 * depth) + t.name;
        var text = t.GetComponent<Text>();
        var image = t.GetComponent<Image>();
        if (text) line += ": " + text.text;
        if (image && image.fillAmount != 1) line += " fill " + image.fillAmount.ToString("0.00");
        if (image && image.color.a != 1) line += " alpha " + image.color.a;
        Console.WriteLine(line);
        for (int i = 0; i < t.childCount; i++)
            if (t.GetChild(i).gameObject.activeSelf) Print(t.GetChild(i), depth + 1);
    }
}
