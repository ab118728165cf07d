/*
 * Spikes that, after RetardoInicial, alternate for as long as they exist. They stay out and lethal
 * for TiempoFuera, then hidden and harmless for TiempoOculto, with each switch playing its own
 * clip.
 */
using UnityEngine;

public class Pinchos : MonoBehaviour {

	public float TiempoOculto = 1.0F;
	public float TiempoFuera = 1.0F;
	public float RetardoInicial = 1.0F;
    public AudioClip[] Sonidos;

	private Animator Animacion;
	private bool Activo;
	private InterfaceGame IG;

    private AudioSource Sonido;

	// Use this for initialization
	void Start () {
		Animacion = GetComponent<Animator>();
		IG = GameObject.FindGameObjectWithTag("IG").GetComponent<InterfaceGame>();

        Sonido = GetComponent<AudioSource>();

		Invoke("Salir", RetardoInicial );
	}

	void Salir()
	{
		Activo = true;
		Animacion.SetBool("Open", true);
		Invoke("Ocultar", TiempoFuera);

    if (Sonido != null && Sonido.isActiveAndEnabled)
    {
      // Sonidos needs at least two clips: index 0 for rising and index 1 for hiding.
      Sonido.PlayOneShot(Sonidos[0]);
    }

	}

	void Ocultar()
	{
		Activo = false;
		Animacion.SetBool("Open", false);
		Invoke("Salir", TiempoOculto);

    if (Sonido != null && Sonido.isActiveAndEnabled)
    {
      Sonido.PlayOneShot(Sonidos[1]);
    }

	}



	void OnTriggerStay(Collider other)
	{
		// OnTriggerStay runs while the player overlaps, so a player already standing there dies as
		// soon as the spikes come out.
		if(Activo && other.tag == "Player")
		{
			IG.Muere(false);
		}
	}



}
