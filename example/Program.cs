// Starts the Slime scripts by doing the engine's part, as the Unity player does on the device: it builds
// the scene that the scripts expect, runs their lifecycle, passes typed clicks and prints the scene.
// It is no part of the game.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// The scene's top objects in build order; Print walks them in this order, which fixes the
    /// numbers typed at the prompt.
    /// </summary>
    public static readonly List<GameObject> Roots = new List<GameObject>();

    // what the Android side sends: no click passes for it
    static readonly string[] AndroidMessages = { "paySuccess", "payFalse", "orderSuccess", "orderCrash", "enterVivoGameCenterSuccess" };

    public static void Main(string[] args)
    {
        Resources.Folder = Path.Combine(AppContext.BaseDirectory, "../../../../src/Slime/Assets/Resources");
        PlayerPrefs.FilePath = "playerprefs.json";
        // Only a first argument of exactly "guonei" selects the Chinese store build; any other
        // argument, or none, gives the other build.
        BuildScene(args.Length > 0 && args[0] == "guonei");
        // The first frame runs Start on the active scripts, so Print already shows what Start
        // changed, such as the cells UISimulator adds.
        Engine.Frame();
        var objects = Print();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Splits into at most three words, so an argument may contain spaces: "3 androidToast
            // hi there" passes "hi there".
            string[] words = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length < 2 || !int.TryParse(words[0], out int n) || n < 0 || n >= objects.Count)
            {
                Console.WriteLine("type: N method [arg], N on, or N off, N from the list");
                continue;
            }
            if (words[1] == "on" || words[1] == "off")
                objects[n].SetActive(words[1] == "on");
            else if (Array.IndexOf(AndroidMessages, words[1]) >= 0)
                Console.WriteLine(words[1] + " comes from the Android side, not from a click");
            else
                objects[n].SendMessage(words[1], words.Length > 2 ? words[2] : null);
            // This frame delivers what the scripts queued, such as Invoke calls and Android
            // answers, and starts scripts that have just woken.
            Engine.Frame();
            objects = Print();
        }
        // Prefs reach the file only when input ends, so a killed process loses the session's
        // changes.
        PlayerPrefs.Save();
    }

    // the scene, each object named as the scripts look it up and its fields set before its Awake
    public static void BuildScene(bool guoNei)
    {
        Roots.Clear();
        Root("LanguageManager").AddComponent<LanguageManager>();
        Root("ADManager").AddComponent<ADManager>().isGuoNei = guoNei;

        var pay = Root("PayManager").AddComponent<PayManager>();
        var canvas = Child("Canvas", pay.gameObject);
        Child("PayTest", canvas);
        var panel = Child("Panel", canvas);
        panel.AddComponent<BindPayBtnActive>();
        pay.adbtn = Button("adbtn", panel);
        pay.noadtip = Child("noadtip", canvas);
        // Switched off before activation, so noads_pay under it does not wake when PayManager's
        // root comes on.
        pay.noadtip.SetActive(false);
        Button("noads_pay", pay.noadtip).AddComponent<noads_pay>();
        Child("banner", canvas).AddComponent<bingOtherNoadBtn>();

        var texts = Root("Canvas");
        Text("Player", texts).AddComponent<TranslateObject>();
        Text("PAUSE", texts).AddComponent<TranslateObject_enable>();
        Text("VIP", texts);
        Button("more", texts).AddComponent<MoreScript>();
        Button("privacy", texts).AddComponent<YszcScript>();

        var vivo = Root("Vivo").AddComponent<VivoScript>();
        vivo.btn1 = Button("btn1", vivo.gameObject);
        vivo.gamecenterLayer = Child("gamecenterLayer", vivo.gameObject);
        vivo.gamecenterLayer.SetActive(false);
        vivo.btn2 = Button("btn2", vivo.gamecenterLayer);

        // Put has to come before AddComponent: once it is in Resources, the prefab counts as
        // outside the scene, so its Cell never wakes. Added earlier, the Cell would wake as a
        // scene object.
        var prefab = new GameObject("Cell");
        Resources.Put("Prefabs/Cell", prefab);
        var cell = prefab.AddComponent<Cell>();
        cell.m_button = prefab.AddComponent<Button>();
        cell.m_thumb = Child("thumb", prefab).AddComponent<Image>();
        cell.m_thumbEffect = Child("effect", prefab).AddComponent<Image>();

        var simulator = Root("UISimulator").AddComponent<UISimulator>();
        simulator.m_content = Child("content", simulator.gameObject).transform;
        var slime = Child("slime", simulator.gameObject);
        simulator.m_slime = slime.AddComponent<Renderer>();
        simulator.m_audio = slime.AddComponent<AudioSource>();

        // Objects wake in Roots order, so LanguageManager's and ADManager's Awake run before
        // PayManager's, Vivo's and UISimulator's.
        Roots.ForEach(root => root.SetActive(true));
    }

    static GameObject Root(string name)
    {
        var go = new GameObject(name);
        go.SetActive(false);
        Roots.Add(go);
        return go;
    }

    static GameObject Child(string name, GameObject parent)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent.transform);
        return go;
    }

    static GameObject Button(string name, GameObject parent)
    {
        var go = Child(name, parent);
        go.AddComponent<Button>();
        return go;
    }

    static GameObject Text(string text, GameObject parent)
    {
        var go = Child(text, parent);
        go.AddComponent<Text>().text = text;
        return go;
    }

    // a numbered line an object, indented by depth
    static List<GameObject> Print()
    {
        var objects = new List<GameObject>();
        Roots.ForEach(root => Print(root, 0, objects));
        return objects;
    }

    /// <summary>
    /// The walk is depth-first, with each parent before its children. Each number is the list's
    /// count before the add, so it equals the object's index: LanguageManager 0, ADManager 1,
    /// PayManager 2, its Canvas 3, PayTest 4.
    /// </summary>
    static void Print(GameObject go, int depth, List<GameObject> objects)
    {
        // Only objects switched off themselves are marked; a child of an off object shows no mark,
        // though it is inactive in the hierarchy.
        string line = objects.Count + " " + new string(' ', 2 * depth) + go.name + (go.activeSelf ? "" : " (off)");
        var text = go.GetComponent<Text>();
        if (text) line += " text=\"" + text.text + "\"";
        var image = go.GetComponent<Image>();
        if (image) line += " sprite=" + image.sprite?.name + " color=" + image.color;
        var renderer = go.GetComponent<Renderer>();
        if (renderer) line += " material=" + renderer.material?.name + " texture=" + renderer.material?.mainTexture?.name;
        var audio = go.GetComponent<AudioSource>();
        if (audio) line += " clip=" + audio.clip?.name;
        Console.WriteLine(line);
        objects.Add(go);
        for (int i = 0; i < go.transform.childCount; i++)
            Print(go.transform.GetChild(i).gameObject, depth + 1, objects);
    }
}
