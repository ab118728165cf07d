/*
 * Starts the cabin and button animations when the player enters, and resets them whenever
 * InterfaceGame's restart counter changes. It also freezes the cabin Animator while the game is
 * paused.
 */
using UnityEngine;

public class Ascensor : MonoBehaviour {

	public Animator Cabina;

	private bool Pausado;
	private int Numero;

	private InterfaceGame IG;
	private AudioSource Sonido;

	// Use this for initialization
	void Start () {
    Sonido = this.gameObject.GetComponent<AudioSource>();
		IG = GameObject.FindGameObjectWithTag("IG").GetComponent<InterfaceGame>();
		Numero = IG.NumeroReinicio;
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "Player")
		{
			Cabina.SetBool("Activado", true);
			this.GetComponent<Animator>().SetBool("Pulsado", true);

			if (Sonido != null && Sonido.isActiveAndEnabled)
			{
				Sonido.Play();
			}
		}
		
	}

	void Update()
	{
		// A changed NumeroReinicio means a restart happened since the last frame, so the lift
		// returns to idle.
		if(Numero != IG.NumeroReinicio)
		{
			Numero = IG.NumeroReinicio;
			Cabina.SetBool("Activado", false);
			this.GetComponent<Animator>().SetBool("Pulsado", false);
		}

		// Pausado marks that this script disabled the cabin, so it is re-enabled only once on
		// resume.
		if(Variables.Pausa)
		{
			Pausado = true;
			Cabina.enabled = false;
		}
		else if(Pausado)
		{
			Pausado = false;
			Cabina.enabled = true;
		}
	}


}
