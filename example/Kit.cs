// The example's scene-building helpers: what a scene file and the editor would hold, made in code.
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Kit
{
    /// <summary>A new object under parent (world origin when parent is null).</summary>
    public static GameObject Make(string name, Transform parent = null, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null)
            go.transform.SetParent(parent, false);
        go.SetActive(active);
        return go;
    }

    /// <summary>A new object holding a T.</summary>
    public static T Add<T>(string name, Transform parent = null, bool active = true) where T : Component
    {
        return Make(name, parent, active).AddComponent<T>();
    }

    public static Text Label(string name, Transform parent, string text = "")
    {
        var label = Add<Text>(name, parent);
        label.text = text;
        return label;
    }

    /// <summary>A button whose onClick calls the given method, as the inspector wires it.</summary>
    public static Button Button(string name, Transform parent, UnityAction onClick, bool active = true)
    {
        var button = Add<Button>(name, parent, active);
        if (onClick != null)
            button.onClick.AddListener(onClick);
        return button;
    }

    public static Slider Slider(string name, Transform parent, float min, float max, float value, UnityAction<float> onChange = null)
    {
        var slider = Add<Slider>(name, parent);
        slider.minValue = min;
        slider.maxValue = max;
        slider.value = value;
        if (onChange != null)
            slider.onValueChanged.AddListener(onChange);
        return slider;
    }

    public static Toggle Toggle(string name, Transform parent, bool isOn, UnityAction<bool> onChange = null)
    {
        var toggle = Add<Toggle>(name, parent);
        toggle.isOn = isOn;
        if (onChange != null)
            toggle.onValueChanged.AddListener(onChange);
        return toggle;
    }

    /// <summary>Blank art: a sprite with no texture.</summary>
    public static Sprite Sprite(string name)
    {
        var sprite = UnityEngine.Sprite.Create(null, new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f));
        sprite.name = name;
        return sprite;
    }

    /// <summary>Blank sound: a silent clip of the given length.</summary>
    public static AudioClip Clip(string name, float seconds = 1)
    {
        return AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false);
    }

    /// <summary>A curve through (time, value) pairs.</summary>
    public static AnimationCurve Curve(params float[] pairs)
    {
        var keys = new Keyframe[pairs.Length / 2];
        for (int i = 0; i < keys.Length; i++)
            keys[i] = new Keyframe(pairs[2 * i], pairs[2 * i + 1]);
        return new AnimationCurve(keys);
    }

    /// <summary>A box collider, a trigger unless said otherwise.</summary>
    public static BoxCollider2D Box(GameObject go, float width, float height, bool trigger = true)
    {
        var box = go.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
        return box;
    }

    public static T Asset<T>(Action<T> set = null) where T : ScriptableObject
    {
        var asset = ScriptableObject.CreateInstance<T>();
        if (set != null)
            set(asset);
        return asset;
    }
}

/// <summary>
/// Pointer events (OnPointerDown/OnPointerUp) when the touch goes down and up, as an EventTrigger on
/// a panel delivers them in Unity: sent to the receiver while its panel is active. Scene builders add them.
/// </summary>
public static class Pointer
{
    public static readonly System.Collections.Generic.List<(GameObject panel, GameObject receiver)> Targets = new System.Collections.Generic.List<(GameObject, GameObject)>();

    public static void Send(string message)
    {
        foreach (var target in Targets.ToArray())
            if (target.panel != null && target.panel.activeInHierarchy && target.receiver != null)
                target.receiver.SendMessage(message, SendMessageOptions.DontRequireReceiver);
    }
}
