/*
 * Manages the bonus stars under this object. It loads the saved found count and tracks the
 * player's distance to each star. When Config.refreshObjectQuality is set and Config.MissionStep
 * is 0, it shows or hides each available star by that distance. On a pickup reported by StarsOne,
 * it saves the counts, shows a message for 4 seconds and spawns a burst effect.
 */
using UnityEngine;

public class StarsMain : MonoBehaviour
{

	
	private StarsOne[] allStars;
	Write myWrite;
	public Transform balloonExplode;
	int findStars;

	Transform player;
	
	void Awake()
	{
		

		
		allStars = gameObject.GetComponentsInChildren<StarsOne>();
		
		myWrite = (Write)GameObject.Find("Main Camera").GetComponent(typeof(Write));
		
		findStars = PlayerPrefs.GetInt("findstars",0);

		player = GameObject.Find("Player").transform;

	}



	/// <summary>
	/// Hiding affects every star; showing brings back only stars still marked Available.
	/// </summary>
	public void ActiveAllStars(bool yes)
	{

			if (!yes)
			{

			foreach (StarsOne t in allStars)
			{
				t.gameObject.SetActive(false);
			}
			
			}
			else
			{
			foreach (StarsOne t2 in allStars)
			{
				if (t2.Available)
				t2.gameObject.SetActive(true);
			}				
			}
		
	
		
	}
	
	
	
	public void GetOneMore(Vector3 pos)
	{
		findStars++;
		
		PlayerPrefs.SetInt("findstars",findStars);
		PlayerPrefs.Save();
		
		// Each pickup adds 3 to Config.STARS, and both the found count and the star total are
		// saved to PlayerPrefs right away.
		myWrite.ecrireLimit(true, "You found 3 Bonus Stars ! ("+findStars.ToString()+" / 10)");
		// WriteClearLimit clears the message 4 seconds later.
		Invoke("WriteClearLimit",4);	
		
		
		Instantiate(balloonExplode,pos +Vector3.up*1, transform.rotation);	
		audio.Play();
		
		
		Config.STARS+=3;
		
		PlayerPrefs.SetInt("stars",Config.STARS);
		PlayerPrefs.Save();
	}


	void WriteClearLimit()
	{
		myWrite.ecrireLimit(false,"");
	}
	
	void Update()
	{
		if ( !Config.refreshObjectQuality || Config.MissionStep != 0 ) return;


		// Stars farther than Config.ObjectDistance are deactivated and nearer ones activated;
		// taken stars are skipped, so they stay hidden.
		foreach (StarsOne ones in allStars)
		{
			if ( !ones.Available) continue;
			
			
			float dist5 =   Utils.DistanceFast  (ones.transform.position, player.position );
			if ( dist5 > Config.ObjectDistance)
			{
				ones.gameObject.SetActive(false);
				continue;
			}
			else
			{
				ones.gameObject.SetActive(true);
				continue;
			}
			
		}
		
	}
}
