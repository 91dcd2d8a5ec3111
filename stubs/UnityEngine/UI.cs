// Stands in for Unity's UI (UnityEngine.UI): text, images and buttons, with nothing drawn.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.UI {

	public class Text : Behaviour {

		public string text = "";
	}

	public class Image : Behaviour {

		public Sprite sprite;
		public float fillAmount = 1;
	}

	public struct SpriteState {

		public Sprite highlightedSprite, pressedSprite;
	}

	public class Button : Behaviour {

		public class ButtonClickedEvent {

			private readonly List<Action> listeners = new List<Action> ();

			public void AddListener (Action call) {
				listeners.Add (call);
			}

			// A click: the host calls it.
			public void Invoke () {
				foreach (Action call in listeners.ToList ()) {
					call ();
				}
			}
		}

		public ButtonClickedEvent onClick = new ButtonClickedEvent ();
		public SpriteState spriteState;
		public Image image { get { return GetComponent<Image> (); } }
	}
}
