/*
 * Footstep and jump audio for the player. While Caminando is set, Update plays Paso every
 * TiempoEntrePasos seconds. Saltar plays Salto and silences footsteps for one second.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class SonidoPJ : MonoBehaviour {

  public bool Caminando;
	public AudioClip Paso;
  public AudioClip Salto;
  public float TiempoEntrePasos = 0.3F;

  private AudioSource Audio;
  private bool Saltando;


	private float TiempoPaso;

	// Use this for initialization
	void Start () {
		 Audio = GetComponent<AudioSource>();
  }

  void Update () {
		if (Time.time > TiempoPaso)
		{
      if (Audio != null && Audio.isActiveAndEnabled && Caminando && !Saltando)
      {
        Audio.Stop();
        Audio.PlayOneShot(Paso);
		  }
      // The timer advances even when no step plays, so steps keep a fixed beat.
      TiempoPaso = Time.time + TiempoEntrePasos;
    }
  }

   public void Saltar()
   {
     Saltando = true;

     if (Audio != null && Audio.isActiveAndEnabled)
     {
       Audio.Stop();
       Audio.PlayOneShot(Salto);
     }

    Invoke("SinSalto", 1.0F);
  }

  void SinSalto()
  {
     Saltando = false;
  }
}
