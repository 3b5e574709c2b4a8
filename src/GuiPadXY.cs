/*
 * A two-axis touch pad, as LeftPad and RightPad, beside GuiPad. ManageGUI lays out its GUITexture
 * (from the pad size it passes to StartMe) and StartMe takes the touch zone back from its
 * pixelInset. A finger that begins inside the zone is followed until it lifts; position is that
 * finger's offset from the pad centre, -1 to 1 on each axis. status follows Config.PAD_XY:
 * 0 idle, 1 just pressed, 2 held or moved, 5 released. ResetPad clears both.
 */
using UnityEngine;

public class GuiPadXY : MonoBehaviour {

	private GUITexture myGui;
	private Vector2 guiCenter; // centre of the pad
	public Vector2 position; // -1..1 on each axis from the centre
	public Rect touchZone; // size and position of the pad, in pixels
	public int status; // 0 idle, 1 pressed, 2 moved, 5 released
	private bool isActive;

	private float touchZoneHDiv2;
	private float touchZoneWDiv2;

	private int lastFingerId = -1; // finger followed by the pad

	public void StartMe(float size) {
		isActive = true;
		myGui = (GUITexture) GetComponent(typeof(GUITexture));
		touchZone = myGui.pixelInset; // laid out by ManageGUI from size
		touchZoneWDiv2 = touchZone.width * 0.5f;
		touchZoneHDiv2 = touchZone.height * 0.5f;
		guiCenter = new Vector2(touchZone.x + touchZoneWDiv2, touchZone.y + touchZoneHDiv2);
		ResetPad();
	}

	public void ResetPad() {
		lastFingerId = -1;
		status = 0;
		position = Vector2.zero;
	}

	public void UpdateMe(Touch touch) {
		if (!isActive)
			return;

		if (touch.phase == TouchPhase.Began && touchZone.Contains(touch.position)) { // a finger lands on the pad
			status = 1;
			lastFingerId = touch.fingerId;
		}
		else if (lastFingerId == touch.fingerId) { // the finger the pad follows
			if (touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Stationary) {
				status = 2;
			}
			else { // ended or cancelled
				status = 5;
			}
		}
		else { // another finger: the pad is left as it is
			return;
		}

		position.x = Mathf.Clamp((touch.position.x - guiCenter.x) / touchZoneWDiv2, -1f, 1f);
		position.y = Mathf.Clamp((touch.position.y - guiCenter.y) / touchZoneHDiv2, -1f, 1f);
	}
}
