/*
 * Sets the Animator's playback speed at start. Sonido plays the clip of the first AudioSource
 * found on this object or its children.
 */
using UnityEngine;

public class ControlAnimaciones : MonoBehaviour {

	private Animator Control;
	public float VelocidadAnimacion = 1.0F;
	// Use this for initialization
	void Start () {
		Control = GetComponent<Animator>();
		Control.speed = VelocidadAnimacion;
	}
	
	public void Sonido()
	{
		  AudioSource audio = GetComponentInChildren<AudioSource>();
		  audio.PlayOneShot(audio.clip);
	}

}
