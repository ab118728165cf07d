/*
 * Loads scene "1" after a short delay.
 */
using UnityEngine;

public class PantalladeCarga : MonoBehaviour {
	
	void Start () {
		// Invoke uses scaled time, so a zero time scale would stall the load.
		Time.timeScale = 1;
		Invoke ("Carga", 0.1f);
	}
	
	public void Carga () {
		Application.LoadLevel ("1");
	}
}
