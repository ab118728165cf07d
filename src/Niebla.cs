/*
 * When the player enters, passes this object's ParticleSystem to GameSpell.SetNiebla.
 */
using UnityEngine;

public class Niebla : MonoBehaviour {

	public GameSpell GS;

	// Use this for initialization
	void Start () {
		GS = GameObject.FindGameObjectWithTag("GeneralScrip").GetComponent<GameSpell>();
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "Player")
		{
			GS.SetNiebla( this.GetComponent<ParticleSystem>());
		}
	}

}
