/*
 * At Awake, gives each of the renderer's materials, in order, the matching queue from m_queues;
 * materials or queue entries past the shorter list are left alone.
 */
using UnityEngine;

[AddComponentMenu("Rendering/SetRenderQueue")]
/// <summary>
/// This script assign a special renderQueue for this shader to render before/after shaders
/// with same queue.
/// </summary>
public class SetRenderQueue : MonoBehaviour
{
	[SerializeField]
    protected int[] m_queues = new int[]{3000};
    protected void Awake()
    {
		Material[] mats = renderer.materials;
		for (int i = 0; i < mats.Length && i < m_queues.Length; ++i)
		{
			mats[i].renderQueue = m_queues[i];
		}
    }
	
}
