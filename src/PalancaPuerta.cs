/*
 * A lever that opens a door. When the player enters while the game is unpaused, it sets Open on
 * both Animators and plays the door's sound. A change in InterfaceGame's restart counter closes
 * both again.
 */
using UnityEngine;

public class PalancaPuerta : MonoBehaviour {

	public Animator Puerta;
	
	private Animator AnimacionesPalanca;
	private AudioSource Sonido;

	private int Numero;
	private InterfaceGame IG;

	// Use this for initialization
	void Start () {
	AnimacionesPalanca = GetComponent<Animator>();
	// The sound comes from the door's AudioSource, not the lever's.
	Sonido = Puerta.gameObject.GetComponent<AudioSource>();
	IG = GameObject.FindGameObjectWithTag("IG").GetComponent<InterfaceGame>();
	Numero = IG.NumeroReinicio;
	}
	
	void Update() {
		if(Numero != IG.NumeroReinicio)
		{
			Numero = IG.NumeroReinicio;
	    AnimacionesPalanca.SetBool("Open", false);
	    Puerta.SetBool("Open", false);
		}
	}
	
	void OnTriggerEnter(Collider other) {
    if (!Variables.Pausa && other.tag == "Player") {
      AnimacionesPalanca.SetBool("Open", true);
      Puerta.SetBool("Open", true);

	    if (Sonido != null && Sonido.isActiveAndEnabled)
	    {
	      Sonido.Play();
	    }
    }
	}

}
