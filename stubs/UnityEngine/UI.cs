// Stand-in for the Unity engine: UnityEngine.UI widgets, the Events wiring of their handlers and EventSystems.EventSystem (state only).
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace UnityEngine.Events
{
	// A control's wiring to its handlers: the scene builder's listeners stand for the inspector's
	// persistent calls, so the names of the wired methods can be read back. The game's handlers take
	// no value, as the inspector may wire one to any event.
	public class UnityEventBase
	{
		readonly List<System.Action> calls = new List<System.Action>();
		public void AddListener(System.Action call) { calls.Add(call); }
		protected void Call() { foreach (System.Action call in calls.ToArray()) call(); }
		public int GetPersistentEventCount() { return calls.Count; }
		public string GetPersistentMethodName(int index) { return calls[index].Method.Name; }
	}

	public class UnityEvent : UnityEventBase
	{
		public void Invoke() { Call(); }
	}

	public class UnityEvent<T> : UnityEventBase
	{
		public void Invoke(T value) { Call(); }
	}
}

namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		// Unity UI objects carry a RectTransform; one replaces a plain Transform on first use.
		public RectTransform rectTransform
		{
			get { return transform as RectTransform ?? gameObject.AddComponent<RectTransform>(); }
		}
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Image : Graphic
	{
		public Sprite sprite;
		public float fillAmount = 1f;
	}

	public class Selectable : MonoBehaviour { }

	public class Button : Selectable
	{
		public readonly UnityEvent onClick = new UnityEvent();
	}

	// Setting isOn or value to a new value calls the wired handlers, as uGUI does.
	public class Toggle : Selectable
	{
		public readonly UnityEvent<bool> onValueChanged = new UnityEvent<bool>();
		bool on;
		public bool isOn
		{
			get { return on; }
			set { if (on == value) return; on = value; onValueChanged.Invoke(value); }
		}
	}

	public class Slider : Selectable
	{
		public float minValue = 0f;
		public float maxValue = 1f;
		public readonly UnityEvent<float> onValueChanged = new UnityEvent<float>();
		float valueField;
		public float value
		{
			get { return valueField; }
			set
			{
				float v = Mathf.Clamp(value, minValue, maxValue);
				if (v == valueField) return;
				valueField = v;
				onValueChanged.Invoke(v);
			}
		}
	}

	public class Outline : MonoBehaviour { }
}

namespace UnityEngine.EventSystems
{
	public class EventSystem : MonoBehaviour
	{
		static EventSystem currentValue;

		// Set when an EventSystem becomes enabled; otherwise the first active one in the scene.
		public static EventSystem current
		{
			get
			{
				if (currentValue != null && currentValue.isActiveAndEnabled) return currentValue;
				currentValue = null;
				foreach (GameObject go in Engine.SceneObjects)
				{
					if (!go.activeInHierarchy) continue;
					EventSystem es = go.GetComponent<EventSystem>();
					if (es != null && es.enabled) return currentValue = es;
				}
				return null;
			}
			set { currentValue = value; }
		}

		public GameObject currentSelectedGameObject { get; set; }   // set by the host
		public void SetSelectedGameObject(GameObject selected) { currentSelectedGameObject = selected; }

		void OnEnable() { currentValue = this; }
	}
}
