// Stand-in for Unity's UI, events and scene loading (not Unity): what the game's scripts call.
using System.Collections.Generic;

namespace UnityEngine.UI {

	public class Text : Component {
		public string text = "";
	}

	public class Image : Component {
		public Sprite overrideSprite;
	}

	public class Button : Component {
		public bool interactable = true;
		public readonly Events.UnityEvent onClick = new Events.UnityEvent ();

		public Image image => GetComponent<Image> ();
	}
}

namespace UnityEngine.Events {

	public delegate void UnityAction ();

	public class UnityEvent {
		readonly List<UnityAction> calls = new List<UnityAction> ();

		public void AddListener (UnityAction call) {
			calls.Add (call);
		}

		public void Invoke () {
			foreach (UnityAction call in calls)
				call ();
		}
	}
}

namespace UnityEngine.SceneManagement {

	public static class SceneManager {
		/// <summary>
		/// The scene is built at the end of the frame, after every object of the old one goes.
		/// </summary>
		public static void LoadScene (string sceneName) {
			Engine.pendingScene = sceneName;
		}
	}
}
