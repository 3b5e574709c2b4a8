// Small helpers the scene builders share: they create objects as a Unity scene file would hold them.
using UnityEngine;
using UnityEngine.UI;

public static class Build
{
	/// <summary>A GameObject under a parent, at a local position.</summary>
	public static GameObject Obj(string name, Transform parent = null, Vector3? localPosition = null)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent, false);
		if (localPosition.HasValue) go.transform.localPosition = localPosition.Value;
		return go;
	}

	/// <summary>A GameObject carrying a component, returned for wiring.</summary>
	public static T Obj<T>(string name, Transform parent = null, Vector3? localPosition = null) where T : Component
	{
		return Obj(name, parent, localPosition).AddComponent<T>();
	}

	/// <summary>An axis-aligned box collider (the ground, pads, trigger zones).</summary>
	public static BoxCollider Box(GameObject go, Vector3 size, bool trigger = false, int layer = -1)
	{
		var box = go.AddComponent<BoxCollider>();
		box.size = size;
		box.isTrigger = trigger;
		if (layer >= 0) go.layer = layer;
		return box;
	}

	/// <summary>A blank placeholder for missing art.</summary>
	public static Texture2D Blank(int width = 4, int height = 4)
	{
		var t = new Texture2D(width, height);
		for (int x = 0; x < width; x++)
			for (int y = 0; y < height; y++) t.SetPixel(x, y, Color.clear);
		t.Apply();
		return t;
	}

	/// <summary>A blank placeholder sprite, named as the art it stands for.</summary>
	public static Sprite BlankSprite(string name) { return new Sprite { name = name }; }

	/// <summary>A UI panel (an Image), hidden until the game shows it.</summary>
	public static GameObject Panel(string name, Transform parent)
	{
		GameObject go = Obj(name, parent);
		go.AddComponent<Image>();
		go.SetActive(false);
		return go;
	}

	public static Text UIText(string name, Transform parent, string text = "")
	{
		var t = Obj<Text>(name, parent);
		t.text = text;
		return t;
	}

	public static Image UIImage(string name, Transform parent) { return Obj<Image>(name, parent); }

	/// <summary>A uGUI button with its label as a child Text, wired to its handler (the host's `call NAME HANDLER` presses it).</summary>
	public static Button UIButton(string name, Transform parent, string label, System.Action click)
	{
		var b = Obj<Button>(name, parent);
		b.gameObject.AddComponent<Image>();
		if (label != null) UIText("Text", b.transform, label);
		if (click != null) b.onClick.AddListener(click);
		return b;
	}

	public static Toggle UIToggle(string name, Transform parent, string label, bool isOn, System.Action changed)
	{
		var t = Obj<Toggle>(name, parent);
		t.isOn = isOn;
		UIText("Label", t.transform, label);
		t.onValueChanged.AddListener(changed);
		return t;
	}

	public static GUITexture GuiTex(string name, Transform parent = null)
	{
		var g = Obj<GUITexture>(name, parent);
		g.texture = Blank();
		return g;
	}

	public static AudioSource Audio(GameObject go, float length = 1f, bool loop = false)
	{
		var a = go.AddComponent<AudioSource>();
		a.clip = new AudioClip { name = go.name + "-sound", length = length };
		a.loop = loop;
		return a;
	}

	/// <summary>A sound on its own child, at the parent's origin.</summary>
	public static AudioSource Sound(string name, Transform parent, float length, bool loop = false)
	{
		return Audio(Obj(name, parent, Vector3.zero), length, loop);
	}

	/// <summary>A one-shot effect prefab: particles and a sound, gone after 3 s.</summary>
	public static GameObject Effect(string name, float soundLength)
	{
		GameObject fx = Obj(name);
		fx.AddComponent<ParticleSystem>();
		Audio(fx, soundLength);
		fx.AddComponent<DestroyTime>().timeDestroy = 3f;
		return fx;
	}
}
