/*
 * A collectible that exists only for a signed-in social user. Touching it reports full progress
 * for Codigo, plays its sound and removes it one second later.
 */
using UnityEngine;

public class MonedaPlanta : MonoBehaviour {

	public string Codigo;

  private AudioSource Sonido;

	// Use this for initialization
	void Start () {
    Sonido = GetComponent<AudioSource>();

	if (!Social.localUser.authenticated)
	{
		Destruccion();
	}
		
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "Player")
		{
			if (Social.localUser.authenticated)
			{
				Social.ReportProgress(Codigo, 100.0, (bool success) => {
              });

        if (Sonido != null && Sonido.isActiveAndEnabled)
        {
        Sonido.Play();
        }

				Invoke("Destruccion", 1.0F);
			}
		}
	}

	void Destruccion()
	{
		Destroy(this.gameObject);
	}

}
