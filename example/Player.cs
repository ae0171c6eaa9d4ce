using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// What the player does to the scene, through the engine's host: touches, button presses, drags
/// and waits; and what the screen shows.
/// </summary>
public static class Player
{
    /// <summary>
    /// The first object of that name in the loaded scenes, shown or not.
    /// </summary>
    public static GameObject find(string name)
    {
        GameObject go = find(GameScene.root.transform, name);
        foreach (GameObject scene in Host.loadedScenes)
        {
            if (!go) go = find(scene.transform, name);
        }
        return go;
    }

    static GameObject find(Transform t, string name)
    {
        if (t.name == name) return t.gameObject;
        foreach (Transform child in t)
        {
            GameObject go = find(child, name);
            if (go) return go;
        }
        return null;
    }

    /// <summary>
    /// A UI object with an EventTrigger gets a pointer-down; a world object the mouse pressed and
    /// released at its position. Frames run after.
    /// </summary>
    public static void tap(GameObject go)
    {
        if (go.GetComponent<EventTrigger>())
        {
            Host.pointerDown(go);
        }
        else
        {
            Host.mouseDown(go.transform.position);
            Host.frame();
            Host.mouseUp(go.transform.position);
        }
        Host.run(0.1f);
    }

    /// <summary>
    /// The joystick preview's drag: a pointer-down on the object, the pointer moved by (dx, dy)
    /// over the UI, then released.
    /// </summary>
    public static void drag(GameObject go, float dx, float dy)
    {
        Vector3 start = go.transform.position;
        Host.pointerOverUI = true;
        Host.mouseMove(start);
        Host.pointerDown(go);
        Host.frame();
        Host.mouseMove(start + new Vector3(dx, dy, 0f));
        Host.frame();
        Host.mouseUp(start + new Vector3(dx, dy, 0f));
        Host.frame();
        Host.pointerOverUI = false;
    }

    /// <summary>
    /// A button or slider calls the public method on the first component that has it; a frame
    /// runs after. Returns the method's result.
    /// </summary>
    public static object press(GameObject go, string method, params string[] args)
    {
        foreach (Component c in go.GetComponents<Component>())
        {
            foreach (MethodInfo m in c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public))
            {
                ParameterInfo[] ps = m.GetParameters();
                if (m.Name != method || ps.Length < args.Length) continue;
                object[] values = new object[ps.Length];
                for (int i = 0; i < ps.Length; i++)
                {
                    values[i] = i < args.Length ? convert(args[i], ps[i].ParameterType) : ps[i].DefaultValue;
                }
                object result = m.Invoke(c, values);
                Host.frame();
                return result;
            }
        }
        throw new MissingMethodException(go.name, method);
    }

    // An object argument is named; a Transform is that object's.
    static object convert(string s, Type t)
    {
        if (t == typeof(GameObject)) return find(s);
        if (t == typeof(Transform)) return find(s).transform;
        if (t.IsEnum) return Enum.Parse(t, s);
        return Convert.ChangeType(s, t, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// The object and its children as the screen shows them, and the public number, text and bool
    /// fields of the object's components.
    /// </summary>
    public static List<string> look(GameObject go)
    {
        List<string> lines = new List<string>();
        look(go.transform, "", lines);
        foreach (Component c in go.GetComponents<Component>())
        {
            foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                Type t = f.FieldType;
                if (t == typeof(int) || t == typeof(float) || t == typeof(bool) || t == typeof(string))
                    lines.Add(c.GetType().Name + "." + f.Name + " = " + f.GetValue(c));
            }
        }
        return lines;
    }

    static void look(Transform t, string indent, List<string> lines)
    {
        GameObject go = t.gameObject;
        string line = indent + go.name + (go.activeInHierarchy ? "" : " (hidden)") + " at " + t.position;
        Text text = go.GetComponent<Text>();
        if (text) line += " text \"" + text.text + "\"";
        Image image = go.GetComponent<Image>();
        if (image) line += " alpha " + image.color.a.ToString(CultureInfo.InvariantCulture);
        Animator animator = go.GetComponent<Animator>();
        if (animator)
        {
            foreach (AnimatorControllerParameter p in animator.parameters) line += " " + p.name + "=" + animator.GetInteger(p.name);
        }
        lines.Add(line);
        foreach (Transform child in t) look(child, indent + "  ", lines);
    }
}
