/*
 * Shows a message for 4 seconds. showToast sets the text, activates the object and starts the
 * countdown, and Update hides the object when the count reaches zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class Toast : MonoBehaviour
{
	
	float count;
	
	private Text toastText;
	
	void Awake()
	{
		toastText = gameObject.GetComponentInChildren<Text>();
		// Registers itself in Config.myToast before deactivating, so other code can reach it while
		// it is hidden.
		Config.myToast = gameObject.GetComponent<Toast>();
		
		gameObject.SetActive(false);
		count = 0;
	}




	void Update()
	{
		if (count > 0) {
			count -= Time.deltaTime;			
			
			if (count <= 0)
			{
				count = 0;
				gameObject.SetActive(false);
			}
				
			
			
		}
	}


	public void showToast (string msg)
	{
				// Calling again while shown replaces the text and restarts the full 4 seconds.
				count = 4;
				toastText.text = msg;
				gameObject.SetActive(true);	
	}
	
}
