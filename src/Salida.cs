/*
 * The start point for level Nivel. When that level is being played, it passes its position to
 * InterfaceGame as PosIni and marks the map ready; otherwise it removes itself.
 */
using UnityEngine;

public class Salida : MonoBehaviour {

	public int Nivel;
	private InterfaceGame IG;

	// Use this for initialization
	void Start () {
		IG = GameObject.FindGameObjectWithTag("IG").GetComponent<InterfaceGame>();
		if (Variables.NivelEnJuego == Nivel)
		{
			IG.PosIni = this.transform.position ;
			IG.MapaInicializado = true;
		}
		else
		{
			Destroy(this.gameObject);
		}
	}

	/// <summary>
	/// Drawn in the editor as a green sphere, which turns red when selected.
	/// </summary>
	void OnDrawGizmos()
	{
		Gizmos.color = Color.green;
		Gizmos.DrawSphere(transform.position, 1.0F);

	}

	void OnDrawGizmosSelected()
	{
		Gizmos.color = Color.red;
		Gizmos.DrawSphere(transform.position, 1.0F);
	}
}
