/*
 * Drives the craft from on-screen touch widgets and, in pad mode 2, from device tilt. Each frame
 * every active touch is passed to each widget, which updates its own status and position. Those
 * statuses are then read and turned into PlayerMoveCopter2 calls. StartMe must run first, to find
 * the widgets by scene name and start the sibling InputGyro. Pad mode sets the layout: in mode 1
 * the left pad turns and the right pad strafes, otherwise the two swap, and in mode 2 tilt
 * replaces the right pad.
 */
using UnityEngine;

public class InputTactil : MonoBehaviour
{
	
	
	
		
		
		private GuiPadXY padLeftPad;
		private GuiPadXY padRightPad;
		
		private GuiButtonRect buttonMap;
		
		private  GuiPad padCenterPad;
	
		private GuiButton buttonBreak;
		private float demiTourOldY;
		private float demiTourOldX;
		
		private float previousX;
		private float previousY;
		
		private GuiButton buttonAction;
		
		private InputGyro inGyro;
		
		
		private PlayerMoveCopter2 playerMove;
		
		private bool MapActive;
		
	
		private float TOUCH_SCALE_FACTOR = 0.2f;
		
		
		public void StartMe(){
				
				playerMove = GetComponent<PlayerMoveCopter2>();
				
				
				padCenterPad = (GuiPad)GameObject.Find("CenterPad").GetComponent(typeof(GuiPad));
				
				buttonBreak = (GuiButton)GameObject.Find("SecondButton").GetComponent(typeof(GuiButton));
				
				padLeftPad = (GuiPadXY)GameObject.Find("LeftPad").GetComponent(typeof(GuiPadXY));
				padRightPad = (GuiPadXY)GameObject.Find("RightPad").GetComponent(typeof(GuiPadXY));
				
				
				inGyro = (InputGyro)gameObject.GetComponent(typeof(InputGyro));
				inGyro.StartMe();
				
				buttonMap = (GuiButtonRect)GameObject.Find("MapButton").GetComponent(typeof(GuiButtonRect));
		
		
		}

		public void UpdateMe(){
				
				
				
				
				
				
				/* 	BUTTON AND PAD 	*/
				int tmpTouchCount = Input.touchCount;
				
				
				if(tmpTouchCount>0) {
						for(int i=0;i<tmpTouchCount;i++){
								Touch tmpTouch = Input.GetTouch(i);
								
								// While the map is shown, a new touch closes it and is kept from
								// the map button, so the same tap cannot reopen it.
								if(MapActive == true && tmpTouch.phase == TouchPhase.Began){
									playerMove.ShowMap(false);
									MapActive=false;
								}else {
									buttonMap.UpdateMe(tmpTouch);
								}
								
								padLeftPad.UpdateMe(tmpTouch);
								padRightPad.UpdateMe(tmpTouch);
								buttonBreak.UpdateMe(tmpTouch);
								padCenterPad.UpdateMe(tmpTouch);
							
												
						}
				}
				
				
				
				
				if(Config.PadMode == 2){	/* GYRO	*/
						inGyro.UpdateMe();
				}
				
				
				
				if (padLeftPad.status != (int)Config.PAD_XY.VIDE){
								
						// ResetPad runs before position is read for this frame.
						if(padLeftPad.status == (int)Config.PAD_XY.UP){
							padLeftPad.ResetPad();
						}
						
						playerMove.Altitude(padLeftPad.position.y);
						if(Config.PadMode == 1){
							playerMove.Turn(padLeftPad.position.x);
						}else{
							playerMove.Strafe(padLeftPad.position.x);
						}
				}
					
				// In mode 2, pitch drives turning and roll drives forward, and the right pad is
				// not read.
				if(Config.PadMode == 2){	/* GYRO 2	*/
						playerMove.Turn(inGyro.pitch);
						playerMove.Forward(inGyro.roll);
				}else if (padRightPad.status != (int)Config.PAD_XY.VIDE){
				
				
						if(padRightPad.status == (int)Config.PAD_XY.UP){
							padRightPad.ResetPad();
						}
						
						playerMove.Forward(padRightPad.position.y);
						if(Config.PadMode == 1){
							playerMove.Strafe(padRightPad.position.x);
						}else{
							playerMove.Turn(padRightPad.position.x);
						}
							
				}
				
				if (buttonBreak.status != (int)Config.BUTTON.VIDE)
				{
					// The action fires on every frame the button reports DOWN; UP only clears the
					// button.
					if(buttonBreak.status == (int)Config.BUTTON.DOWN)
					{
						playerMove.SecondBT();
					}else if (buttonBreak.status == (int)Config.BUTTON.UP)
					{
						buttonBreak.ResetButton();
					}
				}
				
				if (buttonMap.status != (int)Config.BUTTON.VIDE)
				{
					if(buttonMap.status == (int)Config.BUTTON.DOWN)
					{
						playerMove.ShowMap(true);
						MapActive= true;
					}else if (buttonMap.status == (int)Config.BUTTON.UP)
					{
						buttonMap.ResetButton();
					}
				}
				
				
				
				
				/* CENTER PAD	*/
				if(padCenterPad.status == (int)Config.PAD_XY.DOWN){
						// The touch-down point seeds the previous position, so the first move
						// frame rotates only by the distance dragged since then.
						demiTourOldX = padCenterPad.position.x;
						demiTourOldY = padCenterPad.position.y;
						previousX = demiTourOldX;
						previousY = demiTourOldY;
						playerMove.ResetView(false);
				}else if (padCenterPad.status == (int)Config.PAD_XY.UP){
						playerMove.ResetView(true);
			    		padCenterPad.ResetPad();
				}else if (padCenterPad.status == (int)Config.PAD_XY.MOVE){
						float tmpX = padCenterPad.position.x - previousX;
						float tmpY = padCenterPad.position.y - previousY;
				    
						// Deltas are scaled by 0.2; a 30 pixel upward drag gives a pitch of -6.
						if (previousY != 0) {
							playerMove.RotateView (-tmpY * TOUCH_SCALE_FACTOR, tmpX * TOUCH_SCALE_FACTOR);
						}
				    
						previousX = padCenterPad.position.x;
						previousY = padCenterPad.position.y;
					
				}
				
				
	}
}
