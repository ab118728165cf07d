/*
 * Destroys its object after tiempo seconds, or first plays its clip when SonidoAlfinalizar is set.
 */
using UnityEngine;

public class AutoDestruccion : MonoBehaviour {

	public float tiempo;
	public float DesfaceTiempoAnimacionSonido;
  public bool SonidoAlfinalizar;

	private AudioClip SonidoClip;
	// Use this for initialization
	void Start () {
    if (SonidoAlfinalizar)
    {
      SonidoClip = GetComponent<AudioSource>().clip;

      Invoke("Suena", tiempo + DesfaceTiempoAnimacionSonido);

      // Example: tiempo 2, offset 0.5 and a 1.5 second clip give the sound at 2.5 s and
      // destruction at 4 s.
      tiempo += DesfaceTiempoAnimacionSonido + SonidoClip.length;
    }

		Invoke("Destruccion", tiempo);
	}
	
	void Suena()
	{
		 GetComponent<AudioSource>().PlayOneShot(SonidoClip);
	}

	void Destruccion()
	{
		Destroy(this.gameObject);
	}
}
