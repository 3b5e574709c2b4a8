/*
 * Applies a graphics quality level to every terrain, the main camera and anisotropic filtering. It
 * also runs a one-second timer that other code uses to refresh object quality. Start maps
 * Config.Quality -1, 0 and 1 to levels 0, 0.5 and 1, and any other value applies nothing. Awake
 * builds a table of low and high values for each setting.
 */
using UnityEngine;

public class ManageQuality : MonoBehaviour {
	
	private Vector3 PixelError_C;
	private Vector3 BaseMapDistance_C;
	
	private Vector2 TreeDistance_C;
	private Vector2 TreeBillboard_C;
	private Vector2 TreeFadeBillboard_C;
	
	private Vector3 ObjectDistance_C;
	private Vector3 CameraDistance_C;
	private Vector3 GrassDistance_C;
		
	private Terrain[] allTerrain;
	
	private Camera mainCamera;
	
	float PixelError;
	float BaseMapDistance;
	float TreeDistance;
	float TreeBillboard;
	float TreeFadeBillboard;
	float CameraDistance;
	float ObjectDistance;
	float GrassDistance;
	bool Anisotropic;
	
	public float InitQuality = 1;
	
	private float refreshObjectQualityHZ = 1;
	
	void Awake(){
		Config.refreshObjectQualityTime = refreshObjectQualityHZ;
		
		allTerrain = FindObjectsOfType<Terrain>();
		mainCamera = Camera.main;

		PixelError_C = new Vector3(200,100,50);
		BaseMapDistance_C = new Vector3(200,600,800);
		
		TreeDistance_C = new Vector2(500,2000);
		TreeBillboard_C = new Vector2(20,40);
		TreeFadeBillboard_C = new Vector2(10,20);
		GrassDistance_C = new Vector3(0,0,150);
		
		ObjectDistance_C = new Vector3(300, 500, 550);
		CameraDistance_C = new Vector3(1500,2500,2500);
		
		Anisotropic = false;

	}
	
	// Use this for initialization
	void Start () {
		if(Config.Quality == -1)
			SetQuality(0);
		
		if(Config.Quality == 0)
			SetQuality(0.5f);
		
		if(Config.Quality == 1)
			SetQuality(1);		
	}
	
	void Update(){
		// The flag stays true for one frame only, because the next frame's small time falls under
		// the threshold and the else branch clears it. Setting the timer to 999 elsewhere forces a
		// refresh on the next frame.
		Config.refreshObjectQualityTime += Time.deltaTime;
		if(Config.refreshObjectQualityTime > refreshObjectQualityHZ){
			Config.refreshObjectQuality = true;
			Config.refreshObjectQualityTime = 0;
		}else if(Config.refreshObjectQuality){
			Config.refreshObjectQuality = false;
		}		
	} 
	
	public void SetQuality(float i){
		
		if(Config.DEBUG)
			Debug.Log("QUALITY : "+i);
		
		PixelError = Utils.QualityToV3(PixelError_C);
		BaseMapDistance = Utils.QualityToV3(BaseMapDistance_C);
		
		// Tree settings interpolate with the level. At 0.5 the distance is 1250, the billboard
		// distance 30 and the cross-fade 15.
		TreeDistance = Mathf.Lerp(TreeDistance_C.x, TreeDistance_C.y, i);
		TreeBillboard = Mathf.Lerp(TreeBillboard_C.x, TreeBillboard_C.y, i);
		TreeFadeBillboard = Mathf.Lerp(TreeFadeBillboard_C.x, TreeFadeBillboard_C.y, i);
		
		
		GrassDistance = Utils.QualityToV3(GrassDistance_C);
		
		
		
		CameraDistance = Utils.QualityToV3(CameraDistance_C);
		ObjectDistance = Utils.QualityToV3(ObjectDistance_C);
		
		Anisotropic = true;
		// Anisotropic filtering is enabled only for levels of 0.5 and above.
		if(i < 0.5f){
			Anisotropic = false;
		}
		
		//apply value on all terrain
		foreach(Terrain ter in allTerrain){
			ter.heightmapPixelError = PixelError;
			ter.basemapDistance = BaseMapDistance;
			ter.treeDistance = TreeDistance;
			ter.treeBillboardDistance = TreeBillboard;
			ter.treeCrossFadeLength = TreeFadeBillboard;
			
			// Terrain details are switched off entirely when the grass distance is zero.
			if(GrassDistance > 0){
				ter.detailObjectDensity = 1;
			}else{
				ter.detailObjectDensity = 0;
			}
			
			ter.detailObjectDistance = GrassDistance;
			
		}
		
		Config.ObjectDistance = ObjectDistance;
		mainCamera.farClipPlane = CameraDistance;
		mainCamera.renderingPath = RenderingPath.Forward;
		
		if(Anisotropic)
			QualitySettings.anisotropicFiltering = AnisotropicFiltering.Enable;
		else
			QualitySettings.anisotropicFiltering = AnisotropicFiltering.Disable;
		
	}
	
}
