// Stand-in for Unity's UI (UnityEngine.UI), which does not run here: nothing is drawn. A Button
// runs what the scene wired to it when it is clicked while active and interactable.
using System;

namespace UnityEngine.UI {

	public class Button : MonoBehaviour {
		public bool interactable = true;

		public Action onClick { get; set; }

		public void Click() {
			if (gameObject.activeInHierarchy && interactable && onClick != null)
				onClick();
		}
	}

	public class Image : MonoBehaviour {
		public Sprite sprite;
	}

	public class Text : MonoBehaviour {
		public string text;
	}
}
