/*
 * Calls Interface.Muere(EvitarEscudo) when the player enters the trigger or stays in physical
 * contact. Touching an object tagged FindeBola instead destroys this object and spawns an Exp
 * effect.
 */
using UnityEngine;

public class Muerte : MonoBehaviour {

	public InterfaceGame Interface;
	public GameObject Exp;
	public bool EvitarEscudo;


	void OnTriggerEnter(Collider other)
	{
	   if (other.tag == "Player")
	   {
			 Interface.Muere(EvitarEscudo);
	   }
	}

	void OnCollisionStay(Collision collision)
	{
		if( collision.transform.tag == "FindeBola")
		{
			Instantiate(Exp, this.transform.position, Quaternion.identity);
			Destroy(this.gameObject);
		}							
		else if ( collision.transform.tag == "Player")
		{
		  Interface.Muere(EvitarEscudo);
		}

	}

}
