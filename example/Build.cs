// Small helpers the scene builders share: objects with tags and colliders, GUI elements with blank
// textures, sliding panels, placeholder clips, sounds and iTween paths.
using UnityEngine;

public static class Build
{
	public static GameObject Object(string name, Vector3 position, Transform parent = null, string tag = null)
	{
		GameObject go = new GameObject(name);
		if (tag != null)
		{
			go.tag = tag;
		}
		go.transform.parent = parent;
		go.transform.localPosition = position;
		return go;
	}

	/// <summary>
	/// An object with a box collider of that size, a trigger or a solid one.
	/// </summary>
	public static GameObject Box(string name, string tag, Vector3 position, Vector3 size, bool trigger, Transform parent = null)
	{
		GameObject go = Object(name, position, parent, tag);
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = size;
		box.isTrigger = trigger;
		return go;
	}

	public static Texture2D Blank(int width, int height)
	{
		return new Texture2D(width, height);
	}

	/// <summary>
	/// A GUI texture centred on viewport point x, y (0 to 1), with a blank texture of that size.
	/// </summary>
	public static GUITexture Gui(string name, float x, float y, int width, int height, Transform parent = null, string tag = null)
	{
		GameObject go = Object(name, new Vector3(x, y, 0), parent, tag);
		GUITexture gui = go.AddComponent<GUITexture>();
		gui.texture = Blank(width, height);
		gui.pixelInset = new Rect(-width / 2, -height / 2, width, height);
		return gui;
	}

	public static GUIText Text(string name, float x, float y, string text = "", Transform parent = null, string tag = null)
	{
		GameObject go = Object(name, new Vector3(x, y, 0), parent, tag);
		GUIText gui = go.AddComponent<GUIText>();
		gui.text = text;
		return gui;
	}

	/// <summary>
	/// A UIparent whose elements come in with Slide.
	/// </summary>
	public static UIparent Panel(string name)
	{
		return Object(name, Vector3.zero).AddComponent<UIparent>();
	}

	/// <summary>
	/// Makes an element slide: off screen by the offset, on screen at its place.
	/// </summary>
	public static MoveUIBase Slide(Component element, Vector3 offset)
	{
		MoveUIBase move = element.gameObject.AddComponent<MoveUIBase>();
		move.mv_Offset = offset;
		return move;
	}

	/// <summary>
	/// A placeholder clip: only its name.
	/// </summary>
	public static AnimationClip Clip(string name)
	{
		AnimationClip clip = new AnimationClip();
		clip.name = name;
		return clip;
	}

	/// <summary>
	/// An object tagged for a script to find its sound by tag.
	/// </summary>
	public static AudioSource Sound(string tag)
	{
		return Object(tag, Vector3.zero, null, tag).AddComponent<AudioSource>();
	}

	public static iTweenPath Path(string name, params Vector3[] nodes)
	{
		iTweenPath path = Object(name, Vector3.zero).AddComponent<iTweenPath>();
		path.pathName = name;
		path.nodes.AddRange(nodes);
		return path;
	}

	public static Camera Camera(string name, Vector3 position, Vector3 euler)
	{
		GameObject go = Object(name, position, null, "MainCamera");
		go.transform.eulerAngles = euler;
		return go.AddComponent<Camera>();
	}
}
