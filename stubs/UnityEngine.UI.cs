// Stand-in for the engine's UI package (UnityEngine.UI, UnityEngine.Events): only the members ShopControl calls.
namespace UnityEngine.Events {
	public delegate void UnityAction ();

	public class UnityEvent {
		UnityAction calls;

		public void AddListener (UnityAction call) {
			calls += call;
		}

		/// <summary>
		/// Clears every listener; Unity's keeps the persistent, inspector-set ones, which this stub
		/// lacks.
		/// </summary>
		public void RemoveAllListeners () {
			calls = null;
		}

		public void Invoke () {
			if (calls != null) {
				calls ();
			}
		}
	}
}

namespace UnityEngine.UI {
	using UnityEngine.Events;

	public class Button : Component {
		public UnityEvent onClick { get; private set; } = new UnityEvent ();

		internal override Component Copy () {
			Button copy = (Button)base.Copy ();
			copy.onClick = new UnityEvent ();
			return copy;
		}
	}

	public class Image : Component {
		public Sprite sprite;
	}

	public class Text : Component {
		public string text;
		public int fontSize;
	}

	public class GridLayoutGroup : Component {
		public Vector2 cellSize;
	}
}
