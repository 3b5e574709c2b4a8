/*
 * Reads keyboard axes and the mouse each frame and forwards them to the sibling PlayerMoveCopter2
 * as flight, camera, map and action commands. StartMe must run before UpdateMe, because it finds
 * the center pad and map button whose touch zones are tested against the mouse, as well as the
 * movement component. A left click first closes an open map; otherwise it opens the map if it
 * lands on the map button, or starts a camera drag if it lands on the center pad. The drag turns
 * mouse deltas into view rotation until the button is released.
 */
using UnityEngine;


public class InputClavier : MonoBehaviour
{
		private float previousX;
		private float previousY;
		
		private float demiTourOldY;
		private float demiTourOldX;
		
		private bool leftClick;
		private  GuiPad padCenterPad;
		private GuiButton buttonCamera;
	
		private GuiButtonRect buttonMap;
		private bool goingMap;
		
		private PlayerMoveCopter2 playerMove;
		private float TOUCH_SCALE_FACTOR = 0.2f;
		

		public void StartMe(){
		
				padCenterPad = (GuiPad)GameObject.Find("CenterPad").GetComponent(typeof(GuiPad));
				
				buttonMap = (GuiButtonRect)GameObject.Find("MapButton").GetComponent(typeof(GuiButtonRect));	
				
				
				playerMove = GetComponent<PlayerMoveCopter2>();
		
		}

		public void UpdateMe(){
				
				
				float tmpForwardPower= Input.GetAxis("Vertical");
				float tmpRightPower= Input.GetAxis("Horizontal");
				
				float tmpAltitudePower= Input.GetAxis("Vertical2");
				float tmpStrafePower= Input.GetAxis("Horizontal2");
				
				
				playerMove.Forward(tmpForwardPower);
				playerMove.Turn(tmpRightPower);
				playerMove.Strafe(tmpStrafePower);
				playerMove.Altitude(tmpAltitudePower);
				
				
				// goingMap is tested first, so while the map shows, a click anywhere only closes
				// it and never starts a drag or reopens it.
				if(Input.GetMouseButtonDown(0) && goingMap ){
					playerMove.ShowMap(false);
					goingMap = false;
				}else if(Input.GetMouseButtonDown(0) && buttonMap.touchZone.Contains (Input.mousePosition) ) {
					playerMove.ShowMap(true);
					goingMap = true;
				}else{

					
					/* CENTER PAD	*/
					if (Input.GetMouseButtonDown (0) && padCenterPad.touchZone.Contains (Input.mousePosition)) {
						demiTourOldX = Input.mousePosition.x;
						demiTourOldY = Input.mousePosition.y;
						previousX = demiTourOldX;
						previousY = demiTourOldY;
						leftClick = true;
						playerMove.ResetView (false);
				    } else
				    if (Input.GetMouseButtonUp (0)) {
						leftClick = false;
						playerMove.ResetView (true);
				    }
			    
					if (leftClick) {
						float tmpX = Input.mousePosition.x - previousX;
						float tmpY = Input.mousePosition.y - previousY;
				    
						if (previousY != 0) {
							// Example: moving the mouse 50 pixels right and 10 up gives
							// RotateView(-2, 10).
							playerMove.RotateView (-tmpY * TOUCH_SCALE_FACTOR, tmpX * TOUCH_SCALE_FACTOR);
						}
				    
						previousX = Input.mousePosition.x;
						previousY = Input.mousePosition.y;
					}
				
					
						
				}
				
				
				if(Input.GetButtonDown("Brake") == true){
					playerMove.SecondBT();
				}
				
				
				
				
	}
}
