/*
 * A flame whose particles and sound start or stop at once through Set, while its lethal Activo
 * flag changes only after MargenTiempo. While it is active, a player staying in the trigger dies
 * through InterfaceGame.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class Llamarada : MonoBehaviour {

	public bool Activo;
	public ParticleSystem	F;

	private InterfaceGame IG;
	private float MargenTiempo = 0.6F;
	private AudioSource Sonido;

	// Use this for initialization
	void Start () {
		IG = GameObject.Find("Canvas").GetComponent<InterfaceGame>();
		F = GetComponentInChildren<ParticleSystem>();
	  Sonido = GetComponent<AudioSource>();
	}

	public void Set(bool Estado)
	{
		if(Estado)
		{
			F.Play();
      if (Sonido != null && !Sonido.isPlaying && Sonido.isActiveAndEnabled)
      {
        Sonido.Play();
      }
			// The 0.6 second margin lets the flame appear before it can kill.
			Invoke("Activar", MargenTiempo);
		}
		else
		{
			F.Stop();
			Invoke("Desactivar", MargenTiempo);
		}
	}

	void Activar()
	{
		Activo = true;
	}

	void Desactivar()
	{
		Activo = false;
    if (Sonido != null && Sonido.isPlaying && Sonido.isActiveAndEnabled)
    {
      Sonido.Stop();
    }
	}

	void OnTriggerStay(Collider other)
	{
		if(other.tag == "Player" && Activo)
		{
			IG.Muere(false);
		}
	}
}
