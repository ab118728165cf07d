/*
 * A collapsing floor. It spawns a GLosa copy, and Margen seconds after the player steps on it
 * while unpaused, the copy starts dropping and is destroyed five seconds later. A change in
 * InterfaceGame's restart counter replaces the copy with a fresh one.
 */
using UnityEngine;

public class SueloTrampa : MonoBehaviour {

		public GameObject GLosa;
	private bool Activo;
	public float gravity;
	private int Numero;
	
	public float Margen = 0.5F;

  private AudioSource Sonidos;
  
	private InterfaceGame IG;
	
	private GameObject TLosa;
		
	
	// Use this for initialization
	void Start () {
		IG = GameObject.FindGameObjectWithTag("IG").GetComponent<InterfaceGame>();
    Sonidos = GetComponent<AudioSource>();		
    Numero = IG.NumeroReinicio;
		CrearLosa();
	}
	
	void CrearLosa()
	{
		Activo = false;
		TLosa = Instantiate(GLosa, transform.position, transform.rotation);
	}
	void OnTriggerEnter(Collider other)
	{
		if(!Variables.Pausa && other.transform.tag == "Player")
		{
			Invoke("activar", Margen);	
	        	if(Sonidos.isActiveAndEnabled)
	        	{
	        		Sonidos.Play();
	        	}
		}
		
	}
	void activar()
	{
		Activo = true;
		
		Invoke("destruccion", 5.0F);
	}
	void destruccion()
	{
		// A restart resets Activo through CrearLosa, so the new tile is not destroyed by a timer
		// started before the restart.
		if(Activo)
		Destroy(TLosa);
	}

	// Update is called once per frame
	void Update () {
		
		if(IG.NumeroReinicio != Numero)
		{
			
			if(TLosa != null)
			{
				Destroy(TLosa);
			}
			Numero = IG.NumeroReinicio;
			CrearLosa();
		}
		
		// The copy drops by gravity units each frame, unscaled by time, so its speed follows the
		// frame rate.
		if(Activo && TLosa != null)
		TLosa.transform.position = new Vector3 (TLosa.transform.position.x, TLosa.transform.position.y - gravity, TLosa.transform.position.z);
	}
}
