/*
 * Turns input values from the input scripts into forces on the HelicopterController and routes
 * view, map and mission-action requests. Flight inputs are ignored until Config.Step is ALL. A
 * nonzero flight input during WAIT_USER_TO_START switches the step to ALL but is itself dropped,
 * so control begins with the next call. Each force comes from an AnimationCurve, read from the
 * ControlSettings on the Main Camera, applied to the input's magnitude with its sign put back. The
 * mission targets for SecondBT are public fields that this class never sets itself.
 */
using UnityEngine;


public class PlayerMoveCopter2 : MonoBehaviour
{
		private HelicopterController copterPhysique;
	
		private CameraMove myCameraMove;

		private MapGui myMap;
	
		private AnimationCurve FORWARD_CURVE;
		private AnimationCurve TURN_CURVE;
		private AnimationCurve STRAFE_CURVE;
		private AnimationCurve THRUST_CURVE;
		private AnimationCurve GYRO_CURVE;
	
		/// <summary>
		/// Holds the last altitude input accepted during play. Strafe reads it, so it sees whatever
		/// Altitude last stored, possibly from an earlier frame.
		/// </summary>
		private float forceAltitude;
		/// <summary>
		/// Scratch value reused by every axis method.
		/// </summary>
		private float tmpForce;
	
		public RescueHeli myRescueHeli;
	
		public CanadairMain myCanadairMain;
		public WreckMain myWreckMain;
		public DockerBoat myDockerBoat;
        public DemolitionHeli myDemolitionMain;
        public NoEscapeRocket myEscapeRocket;
        public NoEscapeMagnet myEscapeMagnet;
	
	
	
        void Awake ()
        {
				
				copterPhysique = (HelicopterController)gameObject.GetComponent (typeof(HelicopterController));
			
				myCameraMove = (CameraMove)GameObject.Find("Main Camera").GetComponent(typeof(CameraMove));
				
				myMap=GameObject.Find("MapButton").GetComponent<MapGui>();
				
				ControlSettings script = (ControlSettings)GameObject.Find("Main Camera").GetComponent(typeof(ControlSettings));
			
				FORWARD_CURVE	= script.FORWARD_CURVE;
				GYRO_CURVE 		= script.GYRO_CURVE;
				TURN_CURVE		= script.TURN_CURVE;
				STRAFE_CURVE	= script.STRAFE_CURVE;
				THRUST_CURVE	= script.THRUST_CURVE;
				
        }
		
	  	public void Altitude(float force) {
			
				if(Config.Step != (int)Config.STEP_NAME.ALL){
					
						if(Config.Step == (int)Config.STEP_NAME.WAIT_USER_TO_START && force!=0){
							// START GAME !
							Config.Step = (int)Config.STEP_NAME.ALL;
						}
					
					return;
				}
				
				forceAltitude=force;
			
			
				
                // Example: a force of -0.5 becomes -THRUST_CURVE(0.5), so each curve only needs to
                // cover 0 to 1 for a symmetric response.
                tmpForce = THRUST_CURVE.Evaluate(Mathf.Abs(force)) * Mathf.Sign(force);
				
                copterPhysique.SetForceAltitude(tmpForce);
      	
		}
      	public void Strafe(float force) {
			
				if(Config.Step != (int)Config.STEP_NAME.ALL){
						if(Config.Step == (int)Config.STEP_NAME.WAIT_USER_TO_START && force!=0){
							Config.Step = (int)Config.STEP_NAME.ALL;
						}
						return;
				}
			
			
				// Strafe is cut to zero while climbing or descending harder than half input.
				if(Mathf.Abs(forceAltitude)>0.5f){
					force=0.0f;
				}
			
				tmpForce = STRAFE_CURVE.Evaluate(Mathf.Abs(force)) * Mathf.Sign(force);
				
                copterPhysique.SetForceStrafe(tmpForce);
        	
		}
      	public void Forward(float force) {
			
				if(Config.Step != (int)Config.STEP_NAME.ALL){
						if(Config.Step == (int)Config.STEP_NAME.WAIT_USER_TO_START && force!=0){
							Config.Step = (int)Config.STEP_NAME.ALL;
						}
						return;
				}
			
				// In GYRO_0tap mode, forward and turn both use the gyro curve instead of their
				// own.
				if(Config.PadMode==(int)Config.PAD_MODE.GYRO_0tap){
					
					tmpForce = GYRO_CURVE.Evaluate(Mathf.Abs(force)) * Mathf.Sign(force);
                	
				}else {
					tmpForce = FORWARD_CURVE.Evaluate(Mathf.Abs(force)) * Mathf.Sign(force);
                	
				}
				copterPhysique.SetForceForward(tmpForce);
        	
		}
      	
      	public void Turn(float force) {
			
			
			
				if(Config.Step != (int)Config.STEP_NAME.ALL){
						if(Config.Step == (int)Config.STEP_NAME.WAIT_USER_TO_START && force!=0){
							Config.Step = (int)Config.STEP_NAME.ALL;
						}
						return;
				}
			
				if(Config.PadMode==(int)Config.PAD_MODE.GYRO_0tap){
					
					tmpForce = GYRO_CURVE.Evaluate(Mathf.Abs(force)) * Mathf.Sign(force);
                	
				}else {
					tmpForce= TURN_CURVE.Evaluate(Mathf.Abs(force)) * Mathf.Sign(force);
				}
				
				copterPhysique.SetForceRight(tmpForce);
        	
		}
		
		
		public void ResetView(bool b){
				// Camera commands work while waiting to start as well as during play, unlike
				// flight inputs.
				if(Config.Step != (int)Config.STEP_NAME.ALL && Config.Step != (int)Config.STEP_NAME.WAIT_USER_TO_START  ){
						return;
				}	
			
				myCameraMove.setResetView(b);
		
		}
		
		public void RotateView(float x,float y){
			
				if(Config.Step != (int)Config.STEP_NAME.ALL && Config.Step != (int)Config.STEP_NAME.WAIT_USER_TO_START){
						return;
				}
				myCameraMove.setRotate(new Vector3(x,y,0));
		}
		
		
      	public void Reset() {
                copterPhysique.SetForceReset();
        }
		
      	public void Repair() {
                copterPhysique.RepairRespawnHeli();
        }
		
      	public void SecondBT()
		{
				// The mission Type code picks which mission script gets the action; a missing
				// script or an unlisted type does nothing.
				if(Config.currentMISSION.Type == 34)
				{
					if(myRescueHeli != null)
					{
						myRescueHeli.SecondBT();
					}
				}
				else if(Config.currentMISSION.Type == 35)
				{
					if(myCanadairMain != null)
					{
						myCanadairMain.SecondBT();
					}
				}
				else if(Config.currentMISSION.Type == 37)
				{
					if(myWreckMain != null)
					{
						myWreckMain.SecondBT();
					}
				}
				else if(Config.currentMISSION.Type == 39)
				{
					if(myDockerBoat != null)
					{
						myDockerBoat.SecondBT();
					}
				}
				else if(Config.currentMISSION.Type == 30)
				{
					if(myDemolitionMain != null)
					{
						myDemolitionMain.SecondBT();
					}
				}
                else if (Config.currentMISSION.Type == 40)
                {
                    if (myEscapeRocket != null)
                    {
                        myEscapeRocket.SecondBT();
                    }
                }
                else if (Config.currentMISSION.Type == 41)
                {
                    if (myEscapeMagnet != null)
                    {
                        myEscapeMagnet.SecondBT();
                    }
                }
				
				
                
        }
		
		public void ShowMap(bool b){
			
				// Outside play and the wait step, the map is always hidden, whatever b asks for.
				if(Config.Step != (int)Config.STEP_NAME.ALL && Config.Step != (int)Config.STEP_NAME.WAIT_USER_TO_START){
						
						myMap.wholemapHide();
						return;
				}
			
				if(b){
						myMap.wholemapShow();
				}else {
						myMap.wholemapHide();
				}
				
        }
		
		
}
