/*
 * Sets camera cull distances for two named layers from the quality setting. Config.Quality -1, 0
 * or 1 copies the low, normal or high pair into renderDist. Awake applies this at startup and
 * ChangeValue applies it again whenever it is called.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class LayerRenderLimitData
{
	public string LayerName;
	public float RenderDistance = 200; // Default distance
}
 
public class LimitRenderDistance : MonoBehaviour
{
	public Camera SelfCamera;
	public float[] renderDist;
	public float[] lowDist;
	public float[] normDist;
	public float[] highDist;
 
	public List<LayerRenderLimitData> RenderLimitData = new List<LayerRenderLimitData>();
 
	public void ChangeValue () {
		// Any other quality value keeps whatever renderDist already holds.
		if(Config.Quality == -1){
			renderDist[0] = lowDist[0];
			renderDist[1] = lowDist[1];	
		}else
		if(Config.Quality == 0){
			renderDist[0] = normDist[0];
			renderDist[1] = normDist[1];	
		}else
		if(Config.Quality == 1){
			renderDist[0] = highDist[0];
			renderDist[1] = highDist[1];	
		}
		if(SelfCamera != null)
		{
			// There is one entry per Unity layer, and layers left at zero fall back to the
			// camera's far clip plane.
			float[] finalDistances = new float[32];
			// Both layer names must exist, because NameToLayer returns -1 for an unknown name.
			// Only entries 0 and 1 of RenderLimitData and of the distance arrays are read.
			finalDistances[LayerMask.NameToLayer(RenderLimitData[0].LayerName)] = renderDist[0];
			finalDistances[LayerMask.NameToLayer(RenderLimitData[1].LayerName)] = renderDist[1];
	         
			SelfCamera.layerCullDistances = finalDistances;
		}
        else
        {
            Debug.LogError ("LimitRenderDistance was not attached to a camera!", gameObject);
        }
	}
	void Awake()
	{
		if(Config.Quality == -1){
			renderDist[0] = lowDist[0];
			renderDist[1] = lowDist[1];	
		}else
		if(Config.Quality == 0){
			renderDist[0] = normDist[0];
			renderDist[1] = normDist[1];	
		}else
		if(Config.Quality == 1){
			renderDist[0] = highDist[0];
			renderDist[1] = highDist[1];	
		}
		if(SelfCamera != null)
		{
			float[] finalDistances = new float[32];
			finalDistances[LayerMask.NameToLayer(RenderLimitData[0].LayerName)] = renderDist[0];
			finalDistances[LayerMask.NameToLayer(RenderLimitData[1].LayerName)] = renderDist[1];
	         
			SelfCamera.layerCullDistances = finalDistances;
		}
        else
        {
            Debug.LogError ("LimitRenderDistance was not attached to a camera!", gameObject);
        }
	}
}
