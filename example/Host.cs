// The console host: Unity's part for the scripts in src/. It loads the scenes that Scenes.cs builds,
// runs the frames and passes on the player's clicks and contacts, one command a line from standard input.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using FluffyUnderware.Curvy.Controllers;
using UnityEngine;
using UnityEngine.UI;

public static partial class Host
{
    /// <summary>The length of one frame: a binary fraction, so that waits add up exactly.</summary>
    public const float Step = 1f / 32f;

    public static void Main()
    {
        Load("Main Menu");
        Run(Console.In);
    }

    public static void Load(string scene)
    {
        Engine.build = Build;
        Engine.quit = false;
        Engine.Load(scene);
    }

    public static void Run(TextReader input)
    {
        string line;
        while (!Engine.quit && (line = input.ReadLine()) != null)
        {
            string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0 || words[0].StartsWith("#")) continue;
            try { Command(words); }
            catch (Exception e) { Console.WriteLine((e.InnerException ?? e).Message); }
        }
    }

    static void Command(string[] words)
    {
        switch (words[0])
        {
            case "click": Click(words[1], words[2], words.Length > 3 ? words[3] : null); break;
            case "enter": Enter(words[1], words[2]); break;
            case "leave": Leave(words[1], words[2]); break;
            case "wait": Wait(Number(words[1])); break;
            case "ride": Ride(Number(words[1]), int.Parse(words[2]), Number(words[3])); break;
            case "crash": Crash(); break;
            case "show": Show(); break;
            default: Console.WriteLine("no command " + words[0]); break;
        }
    }

    static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

    /// <summary>A button press: METHOD, with its argument, on the component of the active object that has it; false if none has.</summary>
    public static bool Click(string name, string method, string argument = null)
    {
        GameObject target = GameObject.Find(name);
        if (target == null) { Console.WriteLine("no active object " + name); return false; }
        foreach (MonoBehaviour behaviour in target.GetComponents<MonoBehaviour>())
        {
            MethodInfo handler = behaviour.GetType().GetMethod(method);
            if (handler == null) continue;
            object[] arguments = handler.GetParameters()
                .Select(p => Convert.ChangeType(argument, p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
            Engine.Frame(0f, () => handler.Invoke(behaviour, arguments));
            return true;
        }
        Console.WriteLine("no method " + method + " on " + name);
        return false;
    }

    public static bool Enter(string trigger, string name) { return Contact(trigger, name, true); }

    public static bool Leave(string trigger, string name) { return Contact(trigger, name, false); }

    static bool Contact(string trigger, string name, bool enters)
    {
        GameObject target = GameObject.Find(trigger), other = GameObject.Find(name);
        Collider collider = other == null ? null : other.GetComponent<Collider>();
        if (target == null || collider == null) { Console.WriteLine("no active trigger " + trigger + " or collider " + name); return false; }
        Engine.Frame(0f, () => Engine.Contact(target, collider, enters));
        return true;
    }

    public static void Wait(float seconds)
    {
        for (int frames = (int)Math.Round(seconds / Step); frames > 0 && !Engine.quit; frames--) Engine.Frame(Step);
    }

    /// <summary>What the bike kit publishes.</summary>
    public static void Ride(float speed, int gear, float angle)
    {
        BikeControl.speedTemp = speed;
        BikeControl.gearTemp = gear;
        BikeCamera.angleTemp = angle;
    }

    /// <summary>The rider falls: the continue prompt opens until a video was watched; then the crash stands.</summary>
    public static void Crash()
    {
        Engine.Frame(0f, () =>
        {
            if (!BikeAnimation.watched) GameObject.Find("Video Master").transform.GetChild(0).gameObject.SetActive(true);
            else BikeAnimation.crashed = true;
        });
    }

    public static void Show()
    {
        Console.WriteLine("scene " + Engine.scene + ", timeScale " + Time.timeScale.ToString(CultureInfo.InvariantCulture));
        foreach (var pref in Engine.prefs) Console.WriteLine(pref.Key + " = " + pref.Value);
        foreach (GameObject o in Engine.objects.Where(o => o.activeInHierarchy))
        {
            Text text = o.GetComponent<Text>();
            Console.WriteLine(Path(o) + (text != null ? " \"" + text.text + "\"" : "") + Holds(o));
        }
    }

    /// <summary>What the scripts set on an object: its place and turn when not zero, splash size, animation parameters, spline speed.</summary>
    static string Holds(GameObject o)
    {
        string held = Vector(" position ", o.transform.position) + Vector(" rotation ", o.transform.rotation.eulerAngles);
        ParticleSystem particles = o.GetComponent<ParticleSystem>();
        if (particles != null) held += " startSize " + Value(particles.startSize);
        Animator animator = o.GetComponent<Animator>();
        if (animator != null) foreach (var parameter in animator.parameters) held += " " + parameter.Key + "=" + Value(parameter.Value);
        SplineController spline = o.GetComponent<SplineController>();
        if (spline != null) held += " spline speed " + Value(spline.Speed) + (spline.enabled ? "" : " off");
        return held;
    }

    static string Vector(string name, Vector3 v)
    {
        return v.x == 0f && v.y == 0f && v.z == 0f ? "" : name + "(" + Value(v.x) + ", " + Value(v.y) + ", " + Value(v.z) + ")";
    }

    static string Value(object value) { return Convert.ToString(value, CultureInfo.InvariantCulture); }

    static string Path(GameObject o)
    {
        return o.transform.parent == null ? o.name : Path(o.transform.parent.gameObject) + "/" + o.name;
    }

    /// <summary>The loaded scene's object at a path, active or not.</summary>
    public static GameObject Find(string path) { return Engine.objects.FirstOrDefault(o => Path(o) == path); }
}
