/*
 * Counts frames in one-second windows and switches Config.LOW_FPS on or off from those counts.
 * When Config.DEBUG is set, it also draws the last count and the device flags on screen.
 */
using UnityEngine;


public class Fps : MonoBehaviour
{
	private float lastTime;
	private int nbFPS;
	private int currentFPS;
	
	private int countLowFps;
	
	void Start ()
	{
		countLowFps=0;
		lastTime=Time.time;
		nbFPS=0;
	}
	
	void Update ()
	{
		if(Time.time-lastTime >= 1.0f)
		{
			// countLowFps grows on each window that argues for switching mode and is reset only
			// when it passes 3, so the fourth such window flips LOW_FPS; those windows need not be
			// consecutive, and forceLOWFPS blocks leaving low mode.
			if(Config.LOW_FPS && currentFPS>=Config.constLowFps1 && !Config.forceLOWFPS )
			{
				countLowFps++;
				if(countLowFps>3)
				{
					countLowFps=0;
					Config.LOW_FPS=false;
				}
			}
			else if(!Config.LOW_FPS && currentFPS<Config.constLowFps1)
			{
				countLowFps++;
				if(countLowFps>3)
				{
					countLowFps=0;
					// VERY_LOW_FPS is set only here, on entering low mode, and this code never
					// clears it.
					if(currentFPS<=Config.constLowFps2)
						Config.VERY_LOW_FPS=true;
					
					Config.LOW_FPS=true;
				}
			}
			
			lastTime=Time.time;
			nbFPS=currentFPS;
			currentFPS=0;
		}
		else
		{
			currentFPS++;
		}
	}

	void OnGUI()
	{
		if(!Config.DEBUG)
		{
			return;
		}
		
		GUI.skin=Config.guiskin;
		GUI.skin.GetStyle("Label").fontSize=Mathf.RoundToInt(10*Config.WidthRatio);
		GUI.Box( new Rect(Screen.width-(160*Config.WidthRatio),Screen.height-(25*Config.HeightRatio),
		                  160*Config.WidthRatio,25*Config.HeightRatio),"");
		GUI.Label( new Rect(Screen.width-(160*Config.WidthRatio),Screen.height-(25*Config.HeightRatio),
		                    160*Config.WidthRatio,25*Config.HeightRatio),
		          "LowFps : "+Config.LOW_FPS+" - "+nbFPS, "Label");

		GUI.Label( new Rect(Screen.width/2.0f,Screen.height-(45*Config.HeightRatio),
		                    160*Config.WidthRatio,25*Config.HeightRatio),
		          "Mini : "+Config.Mini+" - Tablette : "+Config.Tablette+" - MiniTablette : "+Config.MiniTablette+" - DPI : "+Screen.dpi, "Label");
	}
}
