// The typed commands: what the player's fingers and the scene's UI buttons do.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;

public static class Commands
{
	public static void Run(string line)
	{
		// Splitting on spaces and tabs with empty entries removed turns "  tap   Btn_Drink " into
		// the two words "tap" and "Btn_Drink". A blank line leaves no words, so words[0] throws
		// IndexOutOfRangeException, and a missing argument throws the same way further down.
		string[] words = line.Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		switch (words[0])
		{
			case "wait":
				Engine.Run(Number(words[1]));
				break;
			case "key":
				Engine.PressKey(Key(words[1]));
				break;
			case "keyup":
				Engine.ReleaseKey(Key(words[1]));
				break;
			case "click":
				Click(Number(words[1]), Number(words[2]));
				break;
			case "tap":
				Vector3 at = ScreenPoint(Named(words[1]));
				Click(at.x, at.y);
				break;
			case "touch":
				Touch(Named(words[1]), Number(words[2]));
				break;
			case "swipe":
				Swipe(Number(words[1]));
				break;
			case "send":
				// A fourth word is passed as a string argument to the message, and any words after
				// it are ignored.
				if (words.Length > 3)
				{
					Named(words[1]).SendMessage(words[2], words[3]);
				}
				else
				{
					Named(words[1]).SendMessage(words[2]);
				}
				break;
			case "runner":
				CharacterMovement.horizontal = Number(words[1]);
				// The jump flag is true only when the third word is exactly "jump", so "runner 1"
				// clears a jump set by an earlier line.
				CharacterMovement.jump = words.Length > 2 && words[2] == "jump";
				break;
			case "load":
				Application.LoadLevel(words[1]);
				// Application.LoadLevel takes effect only after the current frame, so one frame
				// runs before the next command looks for objects in the new scene.
				Engine.Frame();
				break;
			case "show":
				Show(Named(words[1]), words.Length > 2 ? words[2] : null);
				break;
			default:
				throw new ArgumentException("unknown command: " + words[0]);
		}
	}

	static float Number(string word)
	{
		// With the invariant culture, "0.5" parses the same on every system locale; a word that is
		// not a number throws FormatException.
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	static KeyCode Key(string word)
	{
		// The case-insensitive parse accepts both "space" and "Space"; a name that is not a
		// KeyCode throws ArgumentException.
		return (KeyCode)Enum.Parse(typeof(KeyCode), word, true);
	}

	/// <summary>
	/// An object of that name, an active one first.
	/// </summary>
	public static GameObject Named(string name)
	{
		GameObject found = GameObject.Find(name);
		if (found == null)
		{
			// GameObject.Find sees only active objects, so this scan also reaches inactive ones.
			// The first Transform with the name is returned, and nothing here sets which one comes
			// first when names repeat.
			foreach (Transform t in Resources.FindObjectsOfTypeAll<Transform>())
			{
				if (t.name == name)
				{
					return t.gameObject;
				}
			}
			throw new ArgumentException("no object named " + name);
		}
		return found;
	}

	/// <summary>
	/// The middle of a GUI element's screen rect, else where the main camera sees the object.
	/// </summary>
	static Vector3 ScreenPoint(GameObject go)
	{
		GUIElement element = go.GetComponent<GUIElement>();
		if (element != null)
		{
			Rect r = element.GetScreenRect();
			// For example, a rect at 100, 50 that is 128 wide and 96 high gives the point 164, 98.
			return new Vector3(r.x + r.width / 2, r.y + r.height / 2, 0);
		}
		return Camera.main.WorldToScreenPoint(go.transform.position);
	}

	static void Click(float x, float y)
	{
		// The press and the release land in separate frames, with one frame after each.
		Engine.MoveMouse(x, y);
		Engine.PressMouse(0);
		Engine.Frame();
		Engine.ReleaseMouse(0);
		Engine.Frame();
	}

	static void Touch(GameObject go, float seconds)
	{
		Vector3 at = ScreenPoint(go);
		Engine.Touch(0, at.x, at.y);
		Engine.Run(seconds);
		Engine.LiftTouch(0);
		Engine.Frame();
	}

	/// <summary>
	/// A finger from the middle of the screen, moved up by dy pixels over ten frames.
	/// </summary>
	static void Swipe(float dy)
	{
		// For example, on a 1280 by 800 screen with dy 200, the finger starts at 640, 400 and is
		// held there for one frame. It then rises 20 pixels a frame until it reaches 640, 600.
		float x = Screen.width / 2f, y = Screen.height / 2f;
		Engine.Touch(0, x, y);
		Engine.Frame();
		for (int i = 1; i <= 10; i++)
		{
			Engine.Touch(0, x, y + dy * i / 10);
			Engine.Frame();
		}
		Engine.LiftTouch(0);
		Engine.Frame();
	}

	static void Show(GameObject go, string componentName)
	{
		Animation animation = go.GetComponent<Animation>();
		Console.WriteLine(go.name + ": active " + go.activeInHierarchy + ", position " + go.transform.position
			+ (animation != null ? ", clip " + animation.lastPlayed : ""));
		if (componentName == null)
		{
			return;
		}
		Component component = null;
		foreach (Component c in go.GetComponents<Component>())
		{
			// Types are matched by their short name, and the loop does not stop at a match, so the
			// last component of that name wins.
			if (c.GetType().Name == componentName)
			{
				component = c;
			}
		}
		if (component == null)
		{
			throw new ArgumentException(go.name + " has no " + componentName);
		}
		foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			Console.WriteLine("  " + field.Name + " = " + field.GetValue(component));
		}
		foreach (PropertyInfo property in component.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public))
		{
			// This skips indexers, which GetValue cannot read without index arguments. It also
			// skips properties declared on Object or on Component itself, because neither of those
			// is a subclass of Component.
			if (property.DeclaringType.IsSubclassOf(typeof(Component)) && property.GetIndexParameters().Length == 0)
			{
				Console.WriteLine("  " + property.Name + " = " + property.GetValue(component));
			}
		}
	}
}
