/*
 * Adds IncrementoDeVelocidad to the player's IncVelocidad on entry and subtracts the same amount
 * on exit, so overlapping zones add up and then cancel out.
 */
using UnityEngine;

public class GroundSpeed : MonoBehaviour {

public float IncrementoDeVelocidad;
	// Use this for initialization
	void Start () {
	
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "Player")
		{
			other.GetComponent<ThidPersonController>().IncVelocidad += IncrementoDeVelocidad;
		}
	}

	void OnTriggerExit(Collider other)
	{
		if(other.tag == "Player")
		{
			other.GetComponent<ThidPersonController>().IncVelocidad -= IncrementoDeVelocidad;
		}
	}

}
