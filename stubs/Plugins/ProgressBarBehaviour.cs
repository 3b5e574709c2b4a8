// Stand-in for the ProgressBar asset's bar component: holds its percentage value; draws nothing.
using UnityEngine;

namespace ProgressBar
{
	public class ProgressBarBehaviour : MonoBehaviour
	{
		private float current;

		public float Value
		{
			get { return current; }
			set { current = Mathf.Clamp(value, 0f, 100f); }
		}
	}
}
