// Stand-in for the uniSWF Flash runtime: the display list and the mouse events, with nothing drawn.
// The .swf artwork is not here: a clip's named children are blank clips, made the first time
// getChildByName asks for one (the blank placeholder for the art).
using System.Collections.Generic;

/// <summary>The overlay camera that holds the Flash stage.</summary>
public class MovieClipOverlayCameraBehaviour : UnityEngine.MonoBehaviour {
	public static MovieClipOverlayCameraBehaviour instance;

	public pumpkin.display.Stage stage = new pumpkin.display.Stage();

	public MovieClipOverlayCameraBehaviour() {
		instance = this;
	}
}

namespace pumpkin.events {

	public class Event {
		public string type;
		public object currentTarget;

		public Event(string type) {
			this.type = type;
		}
	}

	public class MouseEvent : Event {
		public const string MOUSE_DOWN = "mouseDown";
		public const string MOUSE_ENTER = "mouseEnter";
		public const string MOUSE_LEAVE = "mouseLeave";

		public MouseEvent(string type) : base(type) {
		}
	}
}

namespace pumpkin.display {

	public class DisplayObjectContainer {
		public readonly List<MovieClip> children = new List<MovieClip>();

		public void addChild(MovieClip child) {
			children.Add(child);
		}

		public void removeChild(MovieClip child) {
			children.Remove(child);
		}
	}

	public class Stage : DisplayObjectContainer {
	}

	public class MovieClip : DisplayObjectContainer {
		readonly List<(string type, System.Action<pumpkin.events.Event> listener)> listeners = new List<(string, System.Action<pumpkin.events.Event>)>();

		public string name;
		public float x, y, scaleX = 1, scaleY = 1;
		public bool visible = true, mouseEnabled = true, mouseChildrenEnabled = true;
		public bool playing = true;

		/// <summary>symbol is "File.swf:Symbol"; the clip is named Symbol.</summary>
		public MovieClip(string symbol) {
			name = symbol.Substring(symbol.LastIndexOf(':') + 1);
		}

		public void stop() {
			playing = false;
		}

		public T getChildByName<T>(string childName) where T : MovieClip {
			MovieClip child = children.Find(c => c.name == childName);
			if (child == null)
				addChild(child = new MovieClip(childName));
			return child as T;
		}

		public void addEventListener(string type, System.Action<pumpkin.events.Event> listener) {
			listeners.Add((type, listener));
		}

		public void removeEventListener(string type, System.Action<pumpkin.events.Event> listener) {
			listeners.Remove((type, listener));
		}

		public void dispatchEvent(pumpkin.events.Event e) {
			e.currentTarget = this;
			foreach (var (type, listener) in listeners.ToArray())
				if (type == e.type)
					listener(e);
		}
	}
}
