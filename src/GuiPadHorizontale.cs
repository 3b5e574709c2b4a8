using UnityEngine;

public class GuiPadHorizontale : MonoBehaviour {
	
	private GUITexture myGui;
	private Vector2 guiCenter;  // La position, ou centre du Pad
	
	// Force of the touch input
	public Vector2 position;
	private Vector2 targetPosition;
	
	public Rect touchZone; // La taille (width, height) du Pad et sa position.
	public int status; // 0 Inactif, 1 Padd vient d'être pressé 2 pressé
	
	private bool isActive;

	private GUITexture guiMobilePad;
	private float mobilePadWidth;
	private float mobilePadWidthDIV2;
	private float mobilePadXcenter;
	private float mobilePadXleft;
	private float mobilePadXright;
	private Rect MobilePadRect;
	
	private float touchZoneHDiv2;
	private float touchZoneWDiv2;
	
	private int lastFingerId = -1; // Index du dernier touch
	
	public void StartMe() {
		isActive = true;

		position = Vector2.zero;
		targetPosition = Vector2.zero;
		
		myGui = (GUITexture) GetComponent(typeof(GUITexture)); // Recupere le component GUITexture
		touchZone = myGui.pixelInset; // Recupere la taille et position en pixel du Pad dans l'inspecteur
		
		touchZoneWDiv2 = touchZone.width * 0.5f; // moitiée du Width;
		touchZoneHDiv2 = touchZone.height * 0.5f; // moitier du Height;
		guiCenter = new Vector2(touchZone.x + touchZoneWDiv2, touchZone.y + touchZoneHDiv2); // Centre du Pad
		
		guiMobilePad = (GUITexture)transform.FindChild("MobilePad").GetComponent(typeof(GUITexture));
		mobilePadWidth = myGui.pixelInset.height*0.8f;
		mobilePadWidthDIV2 = mobilePadWidth/2f;
		mobilePadXcenter = guiCenter.x-mobilePadWidthDIV2;
		mobilePadXright = myGui.pixelInset.x+myGui.pixelInset.width - mobilePadWidth;
		mobilePadXleft = myGui.pixelInset.x;
		MobilePadRect = new Rect(mobilePadXcenter,guiCenter.y - mobilePadWidthDIV2,mobilePadWidth,mobilePadWidth);
		guiMobilePad.pixelInset = MobilePadRect;
	}
	
	public void ResetPad() {
		lastFingerId = -1; // Aucun index
		status = 0; // Set le status à 0: Inactif
		targetPosition = Vector2.zero; // Set la position (la force du "touch" à nul)
	}
	
	public void UpdateMe(Touch touch) {
		
		if (!isActive)
			return;
		
		if ( touch.phase == TouchPhase.Began && touchZone.Contains(touch.position) ) { // Si l'évènement touch commence dans la zone de toucher
			status = 1; // Status à 1 (valeur par défaut pour un pad pressé)			
			lastFingerId = touch.fingerId; // On remplit lastFingerId avec le finger en cours
			MobilePadUpdate(touch.position.x);
		}
		else if ( lastFingerId == touch.fingerId ) { // Si le touch courant est le même que le status actuel du pad (lastFingerId)
			if ( touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Stationary) {
				status = 2; // Status à 2, pour un pad bougé
				MobilePadUpdate(touch.position.x);
			}
			else { // Sinon si le tactile ne bouge pas, c'est que l'évènement touch est soit annulé soit fini
				status = 5; // Donc le pad n'est plus pressé.
				MobilePadRect.x = mobilePadXcenter ;
				guiMobilePad.pixelInset = MobilePadRect;
			}
		}
		else { // Le touch n'est pas relié, un autre touch est sur l'écran, donc on ne touche pas au pad.
			return;
		}
		
			targetPosition.x = Mathf.Clamp((touch.position.x - guiCenter.x) / touchZoneWDiv2, -1f, 1f);
			targetPosition.y = Mathf.Clamp((touch.position.y - guiCenter.y) / touchZoneHDiv2, -1f, 1f);
			position.x = targetPosition.x;
			position.y = targetPosition.y;
	}
	
	void Update() {
		if (status==0 && !Mathf.Approximately(0f,position.x)) {
			float value = 5.0f * Time.deltaTime;
			if (Mathf.Abs(value)>Mathf.Abs(position.x)) {
				position.x = 0f;
			}
			else if ( position.x > 0f ) {
				position.x -= value;
			}
			else {
				position.x += value;
			}
		}
	}
	
	
	public void setActive(bool b) {
		isActive = b;
		if (!b) {
			ResetPad();
		}
	}
	
	
	private void MobilePadUpdate(float posX) {
		MobilePadRect.x = posX-mobilePadWidthDIV2;
		if (MobilePadRect.x>mobilePadXright) {
			MobilePadRect.x = mobilePadXright;
		}
		else if (MobilePadRect.x<mobilePadXleft) {
			MobilePadRect.x = mobilePadXleft;
		}
		
		guiMobilePad.pixelInset = MobilePadRect;
	}
	
	
}
