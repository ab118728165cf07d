/*
 * The finish for level Nivel. It removes itself unless that level is being played, and it reports
 * a win to InterfaceGame when the player enters while the game is not paused.
 */
using UnityEngine;

public class Meta : MonoBehaviour {
	
	public int Nivel;
	public SpriteRenderer Imagen;



	// Use this for initialization
	void Start () {
		if(Variables.NivelEnJuego != Nivel)
		{
			Destroy(this.gameObject);
		}
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(!Variables.Pausa)
		{
			if (other.CompareTag("Player"))
			{
				GameObject IG = GameObject.FindGameObjectWithTag("IG");
				IG.GetComponent<InterfaceGame>().win1();
			}
		}
	}
}
