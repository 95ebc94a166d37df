/*
 * Plays the game from text commands. Act parses a line into Tap, Drag, Press, Slide or Wait, each
 * of which drives FrameLoop; the first four then let 0.1 s of game time pass after they act.
 * Buttons, draggable items and sliders are looked up by name in static tables that the
 * scene-building code fills. Print compares what is visible now with what it printed last time and
 * writes only the differences.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

// руки игрока: касания, перетаскивания, кнопки и ползунки
public static class Player
{
    /// <summary>
    /// Holds the pointer handlers for one draggable object. Any of them may be null, because Drag
    /// calls them with ?.Invoke.
    /// </summary>
    public class Item
    {
        public Transform transform;
        public Action<PointerEventData> down, drag, up;
    }

    /// <summary>
    /// Press calls the stored action directly; the Button itself is only checked for being active
    /// and interactable.
    /// </summary>
    public static Dictionary<string, (Button button, Action act)> buttons = new Dictionary<string, (Button, Action)>();
    public static Dictionary<string, Item> items = new Dictionary<string, Item>();
    public static Dictionary<string, Action<float>> sliders = new Dictionary<string, Action<float>>();
    static Dictionary<string, string> shown = new Dictionary<string, string>();
    /// <summary>
    /// -1 matches no scene, so the first Print always writes a scene header.
    /// </summary>
    static int shownScene = -1;

    public static void Tap(float x, float y)
    {
        FrameLoop.Press(x, y);
        FrameLoop.Frame();
        FrameLoop.Release();
        Wait(0.1f);
    }

    public static bool Drag(string name, float x, float y)
    {
        // An unknown or inactive item returns false immediately, without running any frame.
        if (!items.TryGetValue(name, out Item item) || !item.transform.gameObject.activeInHierarchy)
            return false;
        FrameLoop.Press(item.transform.position.x, item.transform.position.y);
        item.down?.Invoke(Pointer());
        FrameLoop.Frame();
        FrameLoop.MoveMouse(x, y);
        item.drag?.Invoke(Pointer());
        FrameLoop.Frame();
        FrameLoop.Release();
        item.up?.Invoke(Pointer());
        Wait(0.1f);
        return true;
    }

    public static bool Press(string name)
    {
        if (!buttons.TryGetValue(name, out var b) || !b.button.gameObject.activeInHierarchy || !b.button.interactable)
            return false;
        b.act();
        Wait(0.1f);
        return true;
    }

    public static bool Slide(string name, float value)
    {
        // Unlike Press and Drag, Slide makes no check that its control is active.
        if (!sliders.TryGetValue(name, out Action<float> set))
            return false;
        set(value);
        Wait(0.1f);
        return true;
    }

    public static void Wait(float seconds)
    {
        FrameLoop.Run(seconds);
    }

    static PointerEventData Pointer()
    {
        return new PointerEventData(null) { position = Input.mousePosition };
    }

    public static bool Act(string line)
    {
        // Numbers are parsed from the second word on using the invariant culture, so 1.5 parses
        // under any locale. n[0] and any word that fails to parse stay 0. For example, "drag
        // PanelGun1 120 40" calls Drag("PanelGun1", 120, 40), while "tap 5" matches no case and
        // returns false.
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float[] n = new float[w.Length];
        for (int i = 1; i < w.Length; i++)
            float.TryParse(w[i], NumberStyles.Float, CultureInfo.InvariantCulture, out n[i]);
        switch (w.Length > 0 ? w[0] : "")
        {
            case "tap" when w.Length == 3:
                Tap(n[1], n[2]);
                return true;
            case "drag" when w.Length == 4:
                return Drag(w[1], n[2], n[3]);
            case "press" when w.Length == 2:
                return Press(w[1]);
            case "slide" when w.Length == 3:
                return Slide(w[1], n[2]);
            case "wait" when w.Length == 2:
                Wait(n[1]);
                return true;
        }
        return false;
    }

    // что изменилось на экране
    public static void Print()
    {
        var now = new Dictionary<string, string>();
        foreach (GameObject go in FrameLoop.Objects)
        {
            if (go.activeInHierarchy && Show(go) is string value)
            {
                string key = go.name;
                // Repeated names get numbered keys: the second Money becomes Money#2 and the third
                // becomes Money#3.
                for (int i = 2; now.ContainsKey(key); i++)
                    key = go.name + "#" + i;
                now[key] = value;
            }
        }
        // On a scene change the old state is dropped, so everything visible is printed again under
        // the new header.
        if (shownScene != FrameLoop.Scene)
        {
            shownScene = FrameLoop.Scene;
            shown.Clear();
            Console.WriteLine("scene " + FrameLoop.Scene);
        }
        foreach (var pair in now)
        {
            if (!shown.TryGetValue(pair.Key, out string old) || old != pair.Value)
                Console.WriteLine("  " + pair.Key + ": " + pair.Value);
        }
        // Keys that have disappeared since the last print are written with a value of -.
        foreach (string key in shown.Keys)
        {
            if (!now.ContainsKey(key))
                Console.WriteLine("  " + key + ": -");
        }
        shown = now;
    }

    static string Show(GameObject go)
    {
        // The first matching component decides the output, and a disabled Text falls through to
        // the Image check. For images, a green channel below 1 adds flash, and a fill below 1 adds
        // its percentage, so 0.456 gives 46%.
        if (go.GetComponent<Text>() is Text t && t.enabled)
            return "\"" + t.text + "\"";
        if (go.GetComponent<Image>() is Image im && im.enabled)
            return (im.sprite ? im.sprite.name : "none") + (im.color.g < 1 ? " flash" : "") + (im.fillAmount < 1 ? " " + Math.Round(im.fillAmount * 100) + "%" : "");
        if (go.GetComponent<Slider>() is Slider s)
            return Math.Round(s.value, 2).ToString(CultureInfo.InvariantCulture);
        if (go.GetComponent<Scrollbar>() is Scrollbar bar)
            return "bar " + Math.Round(bar.size * 100) + "%";
        if (go.GetComponent<Dropdown>() is Dropdown d)
            return d.value.ToString();
        if (go.GetComponent<Camera>() is Camera c)
            return "x " + Math.Round(c.transform.position.x, 1) + ", z " + Math.Round(c.transform.position.z, 1) + ", size " + c.orthographicSize;
        return null;
    }
}
