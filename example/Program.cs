// The console host: it plays the engine's part for the game's scripts. It starts in the main menu,
// builds each scene the scripts load (Scenes.cs), runs frames, and passes the player's input, read
// as commands from standard input, one a line (see the README).
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using CnControls;
using UnityEngine;

public static class Host
{
    public static void Main()
    {
        Start();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null) Execute(line);
    }

    public static void Start()
    {
        Scenes.Register();
        Engine.Load("MainMenu");
    }

    public static void Execute(string line)
    {
        var words = Regex.Matches(line.Split('#')[0], "\"([^\"]*)\"|(\\S+)")
            .Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Value).ToArray();
        if (words.Length == 0) return;
        try
        {
            switch (words[0])
            {
                case "wait":
                    for (int i = (int)Math.Round(Number(words[1]) / Engine.step); i > 0 && !Engine.quit; i--) Engine.Frame();
                    break;
                case "send": Send(GameObject.Find(words[1]) ?? throw new ArgumentException("no active object " + words[1]), words[2], words.Skip(3).FirstOrDefault()); break;
                case "key": Input.Press(Enum.Parse<KeyCode>(words[1])); break;
                case "axis": CnInputManager.axes[words[1]] = Number(words[2]); break;
                case "move": Find(words[1]).transform.position = new Vector3(Number(words[2]), Number(words[3]), Number(words[4])); break;
                case "show": Show(Find(words[1])); break;
                case "prefs":
                    foreach (var p in PlayerPrefs.saved) Console.WriteLine(p.Key + " = " + Convert.ToString(p.Value, CultureInfo.InvariantCulture));
                    break;
                case "load": Engine.Load(words[1]); break;
                default: throw new ArgumentException("unknown command " + words[0]);
            }
        }
        catch (Exception e)
        {
            Console.WriteLine("error: " + (e is TargetInvocationException ? e.InnerException : e).Message);
        }
    }

    static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    // an active object first, else an inactive one (a prefab, a hidden panel)
    static GameObject Find(string name) =>
        Engine.objects.OrderBy(o => !o.activeInHierarchy).FirstOrDefault(o => o.name == name) ?? throw new ArgumentException("no object " + name);

    // what a button's click or another caller does: the method on each component that has it
    static void Send(GameObject target, string method, string arg)
    {
        bool sent = false;
        foreach (var c in target.GetComponents<Component>())
        {
            var m = c.GetType().GetMethods().FirstOrDefault(x => x.Name == method && x.GetParameters().Length == (arg == null ? 0 : 1));
            if (m == null) continue;
            sent = true;
            m.Invoke(c, arg == null ? null : new[] { Argument(arg, m.GetParameters()[0].ParameterType) });
        }
        if (!sent) throw new ArgumentException("no method " + method + " on " + target.name);
    }

    // a number, or the named object's component of the parameter's type
    static object Argument(string arg, Type type)
    {
        if (type == typeof(int) || type == typeof(float)) return Convert.ChangeType(Number(arg), type);
        var o = Find(arg);
        return type == typeof(GameObject) ? o : o.GetComponents<Component>().FirstOrDefault(type.IsInstanceOfType);
    }

    static void Show(GameObject o)
    {
        Console.WriteLine($"{o.name} active={o.activeInHierarchy} position={o.transform.position} angles={o.transform.localEulerAngles}");
        foreach (var c in o.GetComponents<Component>().Where(c => !(c is Transform)))
        {
            var fields = c.GetType().GetFields().Where(f => Plain(f.FieldType)).Select(f => (f.Name, f.GetValue(c)));
            var properties = c.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                .Where(p => p.CanWrite && Plain(p.PropertyType)).Select(p => (p.Name, p.GetValue(c)));
            Console.WriteLine("  " + c.GetType().Name + string.Concat(fields.Concat(properties)
                .Select(v => " " + v.Name + "=" + Convert.ToString(v.Item2, CultureInfo.InvariantCulture))));
        }
    }

    static bool Plain(Type t) => t.IsPrimitive || t.IsEnum || t == typeof(string);
}
