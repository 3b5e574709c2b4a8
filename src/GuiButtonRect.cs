using UnityEngine;

public class GuiButtonRect : MonoBehaviour {

	public Rect myRect;
	
	public Rect touchZone;
	public int status;
	public bool left;
	public bool up;
	private int lastFingerId = -1;
	private bool isActive = true;


	
	public void StartMe() {
		isActive = true;
		touchZone = myRect;
	}
	
	public void ResetButton() {
		lastFingerId = -1;
		status = 0;
	}
	
	public void UpdateMe(Touch touch) {
		if (!isActive)
			return;
		
		if ( touch.phase == TouchPhase.Began && touchZone.Contains(touch.position) ) { // Si l'évènement touch commence dans la zone de toucher
			status = 1; // Status à 1 (valeur par défaut pour un screenBoutonGUI pressé)			
			lastFingerId = touch.fingerId; // On remplit lastFingerId avec le finger en cours
			if ( touch.position.x - touchZone.x < touchZone.width/2f)
				left = true;
			else
				left = false;
			
			if ( touch.position.y - touchZone.y < touchZone.height/2f)
				up = true;
			else
				up = false;
		}
		else if ( lastFingerId == touch.fingerId ) { // Si le touch courant est le même que le status actuel du pad (lastFingerId)
			if ( touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Stationary) {
				status = 2; // Status à 2, pour un screenBoutonGUI bougé
			}
			else { // Sinon si le tactile ne bouge pas, c'est que l'évènement touch est soit annulé soit fini
				status = 5; // Donc le screenBoutonGUI n'est plus pressé.
			}
		}
		else { // Le touch n'est pas relié, un autre touch est sur l'écran, donc on ne touche pas au Screen BoutonGUI.
			return;
		}
	}
	
	public void setActive(bool b) {
		isActive = b;
		if (!b) {
			ResetButton();
		}
	}
}
