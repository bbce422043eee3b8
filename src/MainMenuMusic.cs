/*
 * Keeps a single persistent music object: destroys itself if MusicCamera exists, otherwise enables
 * MMainCamera's AudioSource and survives scene loads.
 */
using UnityEngine;

public class MainMenuMusic : MonoBehaviour {
	// Use this for initialization
	 
	void Awake()
	{
	    if ((GameObject.Find("MusicCamera") != null)) {
            Destroy(gameObject);
           


        } else {
          
		GameObject.Find("MMainCamera").GetComponent<AudioSource>().enabled = true ;

		DontDestroyOnLoad(this.transform.gameObject);
			
		}
	}
	
}
