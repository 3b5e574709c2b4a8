/*
 * One bonus star whose taken state is kept in PlayerPrefs under a key built from ID. A saved
 * nonzero value hides it at Start. A layer 8 object touching it reports to StarsMain and saves the
 * star as taken.
 */
using UnityEngine;

public class StarsOne : MonoBehaviour {
	
	StarsMain myStars;

	public bool Available = true;

	public int ID;
		
	void Start ()
	{

		myStars = GameObject.Find ("MainStars").GetComponent<StarsMain>();
		
		int taken = PlayerPrefs.GetInt("star-"+ID.ToString(),0);
		
		if ( taken == 0)
			{
				Available = true; 
			}
		else 
			{
			Available = false;
			gameObject.SetActive(false);
			}

	}
	
	
	
	void OnTriggerEnter (Collider check	) {		
		
		// Once taken, further trigger entries are ignored, so a star is counted a single time.
		if (!Available) return;
		
		if (check.gameObject.layer == 8) {
			
			myStars.GetOneMore(transform.position);
			PlayerPrefs.SetInt("star-"+ID.ToString(),1);
			PlayerPrefs.Save();
			Available = false;
			
			gameObject.SetActive(false);
			
		}
	}
	
	
	
}
