/*
 * Spawns a Piedras rock here on start and every TiempoEntreRocas seconds after that. Each rock's
 * Muerte component is given the InterfaceGame so it can report deaths.
 */
using UnityEngine;

public class CreadorPiedras : MonoBehaviour {
	public GameObject Piedras;
	public InterfaceGame IG; 
	public float TiempoEntreRocas = 5.0F;
	// Use this for initialization
	void Start () {
		IG = GameObject.FindGameObjectWithTag("IG").GetComponent<InterfaceGame>();
		CrearRoca();
	}
	
	void CrearRoca()
	{
		GameObject roca = Instantiate(Piedras, transform.position, Quaternion.identity);
		roca.GetComponent<Muerte>().Interface = IG;
		Invoke("CrearRoca", TiempoEntreRocas);
	}
	
}
