/*
 * While the player is inside this trigger and the game is not paused, it drains the player's
 * movement speed over time and spawns Rayos at the player once per second. When the speed reaches
 * zero, it calls IG.Muere(true).
 */
using UnityEngine;

public class Agua : MonoBehaviour {

  	public GameObject Rayos;

	private ThidPersonController Control;
	private InterfaceGame IG;

	private float tiempo;
	public float Decremento = 0.05F;
	// Use this for initialization
	void Start () {
		IG = GameObject.FindGameObjectWithTag("IG").GetComponent<InterfaceGame>();
	}
	
	// Update is called once per frame
	void Update () {
      if (Control != null && !Variables.Pausa)
      {
          // With Decremento at 0.05, speed falls by 0.05 for each second of play.
          Control.MovementSpeed -= Decremento * Time.deltaTime;
				
  				tiempo += Time.deltaTime;
  				if (tiempo >= 1.0F)
  				{
  					tiempo = 0;
  		    	Instantiate(Rayos, IG.Player.position, Quaternion.identity);
  				}

          if(Control.MovementSpeed <= 0)
      		{
      			IG.Muere(true);
      		}
      }
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "Player")
		{
			Control = other.gameObject.GetComponent<ThidPersonController>();
		}
	}

	void OnTriggerExit(Collider other)
	{
		if(other.tag == "Player")
		{
			Control = null;
		}
	}



}
