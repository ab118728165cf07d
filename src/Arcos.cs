/*
 * Fires a Flechas arrow at Target after Retardo seconds, then again every Frecuencia seconds. Each
 * arrow gets a force push, along with the Target and InterfaceGame that it needs.
 */
using UnityEngine;

public class Arcos : MonoBehaviour {

	public GameObject Flechas;
	public float Velocidad = 100.0F;
	public float Frecuencia = 2.0F;
	public bool Cargado = true;
	public float Retardo;
	public Transform Target;

	private InterfaceGame IG;
	private GameObject F;
	private AudioSource Audio;
	// Use this for initialization
	void Start () {
		IG = GameObject.FindGameObjectWithTag("IG").GetComponent<InterfaceGame>();
		Audio = this.gameObject.GetComponent<AudioSource>();
		Invoke("Disparar", Retardo);
	}

	void Disparar()
	{
		 F = Instantiate(Flechas, transform.position, Quaternion.identity);
		 // The direction is not normalised, so a target twice as far away gets twice the force.
		 F.GetComponent<Rigidbody>().AddForce((Target.position - transform.position) * Velocidad);
		 F.GetComponent<Flecha>().Target = Target;
		 F.GetComponent<Flecha>().IG = IG;

		if (Audio != null && Audio.isActiveAndEnabled)
		{
			Audio.Stop();
			Audio.Play();
		}

		Invoke("Disparar", Frecuencia);
	}

}
