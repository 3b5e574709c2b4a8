/*
 * Keeps the craft's ground shadow, rotor dust and water spray in step with a downward hit passed
 * in through the three Raycast methods. Each of those methods stores the hit and switches the
 * effects on or off for no hit, water or ground. Update then places the shadow, or the spray and
 * shadow together, from the stored hit every frame. Start must find the OmbreParent, OmbreRotate,
 * DustHeli and WatterPlane objects by name.
 */
using UnityEngine;

public class Ombre : MonoBehaviour
{

		private Transform thisTransform;
		
		private Material material;		
		
		private RaycastHit hit;
		
		private Transform ombreParent;
		private Transform ombreRotate;
		private Transform watterEffect;
		
		private ParticleSystem myDust;
		
		private bool isWatter;
	
		HelicopterController myHeli;
	
		private Vector3 newPosition;
		private Color newColor;
		
	
		void Start ()
		{
				myHeli = GetComponent<HelicopterController>();
	
				newPosition = Vector3.zero;
		
				ombreParent =GameObject.Find("OmbreParent").transform;
				
				ombreRotate=ombreParent.FindChild("OmbreRotate").transform;
				
				myDust=ombreParent.FindChild("DustHeli").GetComponent<ParticleSystem>();
				
				watterEffect= GameObject.Find("WatterPlane").transform;
		
				thisTransform=this.transform;
			
				material= ombreRotate.renderer.material;
				
				newColor=material.color;
		
				
		}
		
		
		/// <summary>
		/// A normal counts as flat ground when it points mostly up: y above 0.5, and x and z each
		/// within ±0.5.
		/// </summary>
		bool isHorizontale(Vector3 normal){
				if(normal.y > 0.5 && Mathf.Abs(normal.x) <0.5 && Mathf.Abs(normal.z) <0.5){
						return true;
				}
				return false;	
		
		}
		
		public void RaycastNone (RaycastHit h)
		{
				
				hit=h;
				
				ombreParent.gameObject.SetActive(false);
				
				watterEffect.particleEmitter.emit = false;
				
				
				myDust.enableEmission=false;
		
		}
		public void RaycastWatter (RaycastHit h)
		{
				hit=h;
			
				if(h.distance>20){
					RaycastNone(h);
					return;
				}
				
				isWatter=true;
			
				if(hit.distance > 1){
				
						ombreParent.gameObject.SetActive(true);

				}else{
						ombreParent.gameObject.SetActive(false);
				}
				
				watterEffect.particleEmitter.emit = true;
				
				myDust.enableEmission=false;
				
		
		}
		
		public void RaycastMap (RaycastHit h)
		{
				hit=h;
				
				if(h.distance>20){
					RaycastNone(h);
					return;
				}
			
				isWatter=false;
				
				ombreParent.gameObject.SetActive(true);
				watterEffect.particleEmitter.emit = false;
				
				if(hit.distance < 20){
					myDust.enableEmission=true;
				}else{
					myDust.enableEmission=false;
				}
				
								
		
		}
		

		void Update ()
		{
				
				
				if(isWatter==false){
						newPosition.x=thisTransform.position.x;
						newPosition.z=thisTransform.position.z;
						// The shadow sits hit.distance below a point one unit above the craft, and
						// its up axis turns smoothly toward the surface normal.
						newPosition.y=thisTransform.position.y + 1;
						
						newPosition.y -= hit.distance;
						ombreParent.position=newPosition;
						
						ombreParent.up =Utils.SmoothVector(ombreParent.transform.up,hit.normal,6.0f);
						
						ombreRotate.Rotate(0,myHeli.SpeedPale*Time.deltaTime,0,Space.Self);
						// The shadow fades with height: at distance 10 its alpha is 0.6, and from
						// 20 on it stays at 0.3.
						float tmpAlpha = Mathf.Lerp(0.9f,0.3f,hit.distance/20);
						newColor.a = tmpAlpha;
						material.color=newColor;
						
						// Dust follows rotor speed relative to idle; since Lerp clamps at 1, the
						// rate reaches 25 at about 77% of idle speed.
						myDust.emissionRate =Mathf.Lerp(0,25,  myHeli.SpeedPale/myHeli.rotatePaleIdle*1.3f);
						
						
				}else {
					
						newPosition=thisTransform.position;
						newPosition.x = newPosition.x+ (thisTransform.forward.x*1.0f);
						newPosition.z = newPosition.z+ (thisTransform.forward.z*1.0f);
						
						newPosition.y=newPosition.y + 1 + (thisTransform.forward.y*1.0f);
						newPosition.y -= hit.distance-0.2f;
						
						watterEffect.position=newPosition;
						ombreParent.position=newPosition ;

						ombreParent.up = hit.normal;
						
						newColor.a = 0.14f;
						material.color=newColor;
						
						float tmpParticul =0;
						if(Config.VERY_LOW_FPS==false){
							// Lerp at t = 1 gives 20, so the spray emits 20 unless VERY_LOW_FPS
							// leaves it at 0.
							tmpParticul = Mathf.Lerp(15,20,1.0f);
						}
						
						
						watterEffect.particleEmitter.maxEmission = tmpParticul;
						watterEffect.particleEmitter.minEmission = tmpParticul;
						
				}
				
				if(Config.Step==(int)Config.STEP_NAME.TIME_END){
						watterEffect.particleEmitter.emit = false;
				}
					

		}
		
}
