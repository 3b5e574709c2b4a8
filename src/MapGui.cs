/*
 * Draws a map in the top-right corner that toggles between a zoomed minimap following the player
 * and a whole map with mission markers, stars and the player arrow. StartMe must run first: it
 * finds the player and the missions and sizes every rect from the button width. Update animates
 * the size through steps 0 (mini), 1 (growing), 3 (whole) and 2 (shrinking), and OnGUI draws
 * according to the current step. While isActive is false, nothing is drawn and toggles are
 * ignored.
 */
using UnityEngine;

public class MapGui : MonoBehaviour {
	
	public Texture txtMap;
	public Texture txtMapWithLevels;
	public Texture txtPlayer;
	public Texture txtLevel;
	public Texture txtStarOn;
	public Texture txtStarOff;
	public Texture[] txtLevels;
	private float ZoomMiniMapDIV2;

	
	private Rect rectMap;
	private Rect rectMiniLevel;
	private Rect rectMiniPlayer;
	private Rect rectMiniMap;
	
	float wMiniMap;
	float wWholeMap;
	float wFrom;
	private float currentW;
	float wMiniPlayer;
	float wWholePlayer;
	float wWholeLevel;
	float wStar;
	
	Vector2 centerPlayer;
	int Step = 0;	
	float timeStep;
	float ratioMap2D3D;
	public float Speed = 10;
	
	public float ZoomMiniMap = 0.3f;
	
	bool initFont = false;
	
	private Transform playerPosition;
	
	private StartMission[] allLevelPositions;
	
	private ManageMission manageMission;
	private GuiButtonRect myButton;
	
	public bool isActive = true;
	
	public void StartMe () {
		initFont = false;
		isActive = true;
		
		playerPosition = GameObject.Find("Player").transform;
		
		manageMission = GameObject.Find("Missions").GetComponent<ManageMission>();
		allLevelPositions = GameObject.Find("Missions").GetComponentsInChildren<StartMission>();
		
		myButton = GetComponent<GuiButtonRect>();
		
		wMiniMap = myButton.myRect.width;
		// The whole map is 3.3 times the minimap width, capped at the screen height.
		wWholeMap = Mathf.Min(Screen.height, wMiniMap*3.3f);
		wMiniPlayer = wMiniMap*0.1f;
		wWholePlayer = wWholeMap*0.05f;
		wWholeLevel = wWholeMap*0.09f;
		wStar = wWholeMap*0.05f*0.6f;
		// 3000 world units span the whole map, and ProjectionMap puts world 0 at the map center.
		// Example: wWholeMap 600 gives a ratio of 0.2, so x = 500 maps to 100 + 300 = 400 pixels.
		ratioMap2D3D = wWholeMap/3000;
		
		ZoomMiniMapDIV2 = ZoomMiniMap/2;
		
		currentW = wMiniMap;
		
		Step = 0;
		
		rectMap = new Rect(Screen.width-wMiniMap, 0, wMiniMap, wMiniMap);
		rectMiniPlayer = new Rect(rectMap.x+rectMap.width/2-wMiniPlayer/2, rectMap.y+rectMap.height/2-wMiniPlayer/2, wMiniPlayer, wMiniPlayer);

		centerPlayer = new Vector2(rectMiniPlayer.x+wMiniPlayer/2, rectMiniPlayer.y+wMiniPlayer/2);
		
		rectMiniMap = new Rect(0, 0, ZoomMiniMap, ZoomMiniMap);
	}
	
	void Update () {
		if(Step == 1){ //mini map -> whole map
			// With Speed 10, a transition finishes in about 0.1 second.
			timeStep += Time.deltaTime*Speed;
			
			if(timeStep < 1){
				currentW = Mathf.Lerp(wFrom, wWholeMap, timeStep);
			}else{
				currentW = wWholeMap;
				Step = 3;
			}
			
			rectMap = new Rect(Screen.width-currentW, 0, currentW, currentW);
		}else if(Step == 2){ //whole map -> mini map
			timeStep += Time.deltaTime*Speed;
			
			if(timeStep < 1){
				currentW = Mathf.Lerp(wFrom, wMiniMap, timeStep);
			}else{
				currentW = wMiniMap;
				Step = 0;
			}
			
			rectMap = new Rect(Screen.width-currentW, 0, currentW, currentW);
		}
	}
	
	public void wholemapShow(){
		if(!isActive)return;
		//whole map
		Step = 1;
		// Starting from the current width lets a toggle made mid-animation continue from there
		// instead of jumping.
		wFrom = currentW;
		timeStep = 0;
		
		audio.Play();
	}

	public void wholemapHide(){
		if(!isActive)return;
		//mini map
		Step = 2;
		wFrom = currentW;
		timeStep = 0;
		
		audio.Play();
	}
	
	void OnGUI(){
		if(!isActive)return;
		
		GUI.depth = 2;
		GUI.skin = Config.guiskin;
		
		if(!initFont){
			initFont = true;
			GUI.skin.GetStyle("GameLabelMission").fontSize = Mathf.RoundToInt(10*Config.WidthRatio);
		}
		
		if(Step == 0 || Step == 2){ //MINIMAP
			// Dividing the projection by wWholeMap gives a 0 to 1 texture coordinate. Subtracting
			// half the zoom centers a ZoomMiniMap-wide window on the player.
			rectMiniMap.x = ProjectionMap(playerPosition.position.x)/wWholeMap - ZoomMiniMapDIV2;
			rectMiniMap.y = ProjectionMap(playerPosition.position.z)/wWholeMap - ZoomMiniMapDIV2;

			
			GUI.DrawTextureWithTexCoords(rectMap, txtMapWithLevels, rectMiniMap, true);
			// The rotation affects only draws that follow it in this OnGUI call, so the player
			// icon is drawn last.
			GUIUtility.RotateAroundPivot(playerPosition.eulerAngles.y, centerPlayer);
			GUI.DrawTexture(rectMiniPlayer, txtPlayer);
		}else if(Step == 3 || Step == 1){ //WHOLE MAP
			GUI.DrawTexture(rectMap, txtMap);
			
			// Markers appear only once growth has finished. Z is negated here because screen y
			// grows downward.
			if(Step == 3){ //NIVEAUX
				Rect rectTMPLevel = new Rect(0,0,wWholeLevel,wWholeLevel);
				foreach(StartMission l in allLevelPositions){									
					
					rectTMPLevel.x = rectMap.x+ProjectionMap(l.transform.position.x)-wWholeLevel/2;
					rectTMPLevel.y = rectMap.y+ProjectionMap(-l.transform.position.z)-wWholeLevel/2;
					
					// Mission IDs are expected to start at 1, since the texture index is ID minus
					// one.
					GUI.DrawTexture(rectTMPLevel, txtLevels[(l.ID-1)]);
					
					int myPos = Utils.MissionGetPosFromId(l.ID);
					Rect rectTMPStar = new Rect(0,0,wStar,wStar);
					rectTMPStar.y = rectTMPLevel.y+rectTMPLevel.height*0.7f;
					
					
					// The left star lights at 1 saved star, the right at 3 and the center at 2.
					rectTMPStar.x = rectTMPLevel.x+rectTMPLevel.width/2-wStar*1.5f;
					if(manageMission.tabStar[myPos]>0){
						GUI.DrawTexture(rectTMPStar, txtStarOn);
					}else{
						GUI.DrawTexture(rectTMPStar, txtStarOff);
					}
					
					rectTMPStar.x = rectTMPLevel.x+rectTMPLevel.width/2+wStar*0.5f;
					if(manageMission.tabStar[myPos]>2){
						GUI.DrawTexture(rectTMPStar, txtStarOn);
					}else{
						GUI.DrawTexture(rectTMPStar, txtStarOff);
					}
					
					rectTMPStar.x = rectTMPLevel.x+rectTMPLevel.width/2-wStar/2;
					if(manageMission.tabStar[myPos]>1){
						GUI.DrawTexture(rectTMPStar, txtStarOn);
					}else{
						GUI.DrawTexture(rectTMPStar, txtStarOff);
					}

				}
				
				//joueur
				Rect rectTMPPlayer = new Rect(rectMap.x+ProjectionMap(playerPosition.position.x)-wWholePlayer/2, rectMap.y+ProjectionMap(-playerPosition.position.z)-wWholePlayer/2, wWholePlayer, wWholePlayer);
				GUIUtility.RotateAroundPivot(playerPosition.eulerAngles.y, new Vector2(rectTMPPlayer.x+wWholePlayer/2, rectTMPPlayer.y+wWholePlayer/2));
				GUI.DrawTexture(rectTMPPlayer, txtPlayer);
				
			}
			
		}
	}
	
	float ProjectionMap(float v){
		return v*ratioMap2D3D+wWholeMap/2;
	}
	
}
