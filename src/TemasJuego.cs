/*
 * Each frame, if Altavoz is enabled, silent and Variables.Mute2 is false, it plays a random clip
 * from Canciones, so songs follow one another.
 */
using UnityEngine;

public class TemasJuego : MonoBehaviour {
	
	public AudioSource Altavoz; 
	public AudioClip[] Canciones;
	
	// Update is called once per frame
	void Update () {
		if (Altavoz != null && Altavoz.isActiveAndEnabled & Altavoz.isPlaying==false & Variables.Mute2==false ) {
			int ID=Random.Range(0,Canciones.Length);
			Debug.Log("La cancion que suena es la "+ID);
			Altavoz.clip=Canciones[ID];
			Altavoz.Play();
		}
	}
}
