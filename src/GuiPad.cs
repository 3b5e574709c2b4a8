using UnityEngine;

public class GuiPad : MonoBehaviour {

	private UnityEngine.GUITexture myGui;
	private Vector2 guiCenter;  // La position, ou centre du Pad.
	public Vector2 position;
	public Rect touchZone; // La taille (width, height) du Pad et sa position.
	public int status; // 0 Inactif, 1 Padd vient d'être pressé 2 pressé
	public bool Normalize;
	private bool isActive;
	
	private float touchZoneHDiv2;
	private float touchZoneWDiv2;
	
	private int lastFingerId = -1; // Index du dernier touch


	public void StartMe() {
		isActive = true;
		myGui = (GUITexture) GetComponent(typeof(GUITexture)); // Recupere le component GUITexture
		touchZone = myGui.pixelInset; // Recupere la taille et position en pixel du Pad dans l'inspecteur
		touchZoneWDiv2 = touchZone.width * 0.5f; // moitiée du Width;
		touchZoneHDiv2 = touchZone.height * 0.5f; // moitier du Height;
		guiCenter = new Vector2(touchZone.x + touchZoneWDiv2, touchZone.y + touchZoneHDiv2); // Centre du Pad
	}
	
	public void ResetPad(){
		lastFingerId = -1; // Aucun index
		status = 0; // Set le status à 0: Inactif
		position = Vector2.zero; // Set la position (la force du "touch" à nul)
	}
	
	public void UpdateMe(Touch touch) {
		if (!isActive)
			return;
		
		if ( touch.phase == TouchPhase.Began && touchZone.Contains(touch.position) ) { // Si l'évènement touch commence dans la zone de toucher
			status = 1; // Status à 1 (valeur par défaut pour un pad pressé)			
			lastFingerId = touch.fingerId; // On remplit lastFingerId avec le finger en cours
		}
		else if ( lastFingerId == touch.fingerId ) { // Si le touch courant est le même que le status actuel du pad (lastFingerId)
			if ( touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Stationary) {
				status = 2; // Status à 2, pour un pad bougé
			}
			else { // Sinon si le tactile ne bouge pas, c'est que l'évènement touch est soit annulé soit fini
				status = 5; // Donc le pad n'est plus pressé.
			}
		}
		else { // Le touch n'est pas relié, un autre touch est sur l'écran, donc on ne touche pas au pad.
			return;
		}
		
		if ( Normalize ) {
			position.x = Mathf.Clamp((touch.position.x - guiCenter.x) / touchZoneWDiv2, -1f, 1f);
			position.y = Mathf.Clamp((touch.position.y - guiCenter.y) / touchZoneHDiv2, -1f, 1f);
		}
		else {
			position.x = touch.position.x ;
			position.y = touch.position.y;
		}
	}
	
	public void setActive(bool b) {
		isActive = b;
		if (!b) {
			ResetPad();
		}
	}
}
