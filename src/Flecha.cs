/*
 * Turns to face Target on start. Once within one unit of the target, it spawns Exp there and
 * destroys itself. On touching the player, it calls IG.Muere(false).
 */
using UnityEngine;

public class Flecha : MonoBehaviour {

	public Transform Target;
	public GameObject Exp;
	public InterfaceGame IG;

	// Use this for initialization
	void Start () {
		this.transform.LookAt(Target);
	}
	
	// Update is called once per frame
	void Update () {
		if(Vector3.Distance(Target.position, this.transform.position) < 1.0)
		{
			Instantiate(Exp, Target.position, Quaternion.identity);
			Destroy(this.gameObject);
		}
	}

	void OnTriggerEnter(Collider other)
	{
	   if (other.tag == "Player")
	   {
	   		IG.Muere(false);
	   }
	}

}
