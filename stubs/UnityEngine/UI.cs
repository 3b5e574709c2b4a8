// Stand-in for the Unity engine: UnityEngine.UI widgets and EventSystems.EventSystem (state only).
using System.Collections.Generic;
using UnityEngine;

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

	public class Button : Selectable { }

	public class Toggle : Selectable
	{
		// The scene's wiring of the toggle to its handler: setting isOn to a new value calls the listeners.
		public class ToggleEvent
		{
			readonly List<System.Action<bool>> calls = new List<System.Action<bool>>();
			public void AddListener(System.Action<bool> call) { calls.Add(call); }
			internal void Invoke(bool value) { foreach (System.Action<bool> call in calls.ToArray()) call(value); }
		}
		public readonly ToggleEvent onValueChanged = new ToggleEvent();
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
		float valueField;
		public float value
		{
			get { return valueField; }
			set { valueField = Mathf.Clamp(value, minValue, maxValue); }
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
