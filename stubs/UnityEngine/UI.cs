// Stand-in for the Unity engine (it can't run here): UI texts, images and buttons, events and
// scene loading.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events {
	public delegate void UnityAction();

	public class UnityEvent {
		readonly List<UnityAction> listeners = new List<UnityAction>();
		public void AddListener(UnityAction call) => listeners.Add(call);
		public void Invoke() { foreach (var call in listeners.ToList()) call(); }
	}
}

namespace UnityEngine.UI {
	public class Graphic : Behaviour {
		public Color color = new Color(1, 1, 1);
	}

	public class Text : Graphic {
		public string text = "";
	}

	public class Image : Graphic {
		public Sprite sprite;
	}

	public struct ColorBlock {
		public Color normalColor, highlightedColor;
	}

	public class Button : Behaviour {
		public Events.UnityEvent onClick = new Events.UnityEvent();
		public ColorBlock colors = new ColorBlock { normalColor = new Color(1, 1, 1), highlightedColor = new Color(0.96f, 0.96f, 0.96f) };
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		public static void LoadScene(int sceneBuildIndex) => Engine.Load(sceneBuildIndex);
	}
}
