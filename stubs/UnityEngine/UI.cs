// Stand-in for the Unity engine's UI (not Unity's code): labels, images and the event system.
namespace UnityEngine.UI {
	public class Text : Component {
		public string text = "";
	}

	public class Image : Component {
		public Sprite sprite;
		float fill = 1f;
		public bool raycastTarget = true;

		/// <summary>
		/// Kept within 0..1.
		/// </summary>
		public float fillAmount {
			get { return fill; }
			set { fill = Mathf.Clamp (value, 0f, 1f); }
		}
	}
}

namespace UnityEngine.EventSystems {
	public class EventSystem : Behaviour {
		public static EventSystem current;
	}
}
