// Stand-in for Unity's UI: Text, Image, Button keep what the game writes; EventSystem holds the
// clicked button, which the host selects before it calls a handler.
using UnityEngine;

namespace UnityEngine.EventSystems
{
	public class UIBehaviour : MonoBehaviour { }

	public class EventSystem : UIBehaviour
	{
		static EventSystem _current;
		/// <summary>The scene's event system; the stand-in makes one when the host first asks.</summary>
		public static EventSystem current
		{
			get { if (_current == null) _current = new GameObject("EventSystem").AddComponent<EventSystem>(); return _current; }
		}
		public GameObject currentSelectedGameObject { get; private set; }
		public void SetSelectedGameObject(GameObject selected) { currentSelectedGameObject = selected; }
	}
}

namespace UnityEngine.UI
{
	public class Graphic : EventSystems.UIBehaviour
	{
		public Color color = Color.white;
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Image : Graphic
	{
		public Sprite sprite;
	}

	public class Button : EventSystems.UIBehaviour
	{
		public bool interactable = true;
	}
}
