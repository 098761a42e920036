// Stand-in for the Unity engine: input, time, screen and the immediate-mode GUI, with only the members the game's scripts call.
// The program that runs the frame loop sets what is held, clicked and drawn on.
using System.Collections.Generic;

namespace UnityEngine {
	public enum KeyCode {
		B,
		E
	}

	public static class Input {
		public static Vector3 mousePosition;
		public static bool mouseHeld;
		public static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();

		public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
		public static bool GetKey(KeyCode key) { return keysHeld.Contains(key); }
	}

	public static class Time {
		public static float deltaTime;
	}

	public static class Screen {
		public static int width, height;
	}

	public static class GUI {
		public delegate void WindowFunction(int id);

		// What this frame drew, and a click not yet taken, both in screen pixels from the top-left corner.
		public static readonly List<(string kind, string text, Rect rect)> drawn = new List<(string kind, string text, Rect rect)>();
		public static Vector3? click;
		static Vector3 origin;

		static Rect Draw(string kind, Rect position, string text) {
			Rect onScreen = new Rect(position.x + origin.x, position.y + origin.y, position.width, position.height);
			drawn.Add((kind, text, onScreen));
			return onScreen;
		}

		// The first control drawn under the click takes it.
		static bool Clicked(Rect onScreen) {
			if (click.HasValue && onScreen.Contains(click.Value)) {
				click = null;
				return true;
			}
			return false;
		}

		public static void Label(Rect position, string text) {
			Draw("Label", position, text);
		}

		public static bool Button(Rect position, string text) {
			return Clicked(Draw("Button", position, text));
		}

		public static bool Toggle(Rect position, bool value, string text) {
			return Clicked(Draw("Toggle", position, text)) != value;
		}

		// Its controls are placed relative to the window.
		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text) {
			Draw("Window", clientRect, text);
			Vector3 outer = origin;
			origin = new Vector3(outer.x + clientRect.x, outer.y + clientRect.y, 0);
			func(id);
			origin = outer;
			return clientRect;
		}
	}
}
