/*
 * Steps through storyboard scenes 1 to 6. Siguiente moves by Sentido and clamps the result.
 * Actualizar drives the Animator and the caption, swaps the skip button for accept on the last
 * scene, locks the arrow at either end and logs each change to analytics.
 */
using UnityEngine;
using UnityEngine.UI;

public class StoryBoard : MonoBehaviour {
	public GameObject btnAceptar;
	public GameObject btnSaltar;
	public Button btnDerecha;
	public Button btnIzquierda;

	public Traductor0 Textos;
	 
	Animator Animacion;
	GoogleAnalyticsV3 googleAnalytics;
	int Escena = 1;


	void Start () {
		Animacion = GetComponent<Animator> ();
		googleAnalytics = GameObject.FindGameObjectWithTag("GuardarJuego").GetComponentInChildren<GoogleAnalyticsV3>();

	}

	public void Actualizar(){
		Animacion.SetInteger ("StroyBoard", Escena);
		Textos.ActualizartxStoryBoard (Escena);


		if (Escena == 6) {
			btnAceptar.SetActive (true);
			btnSaltar.SetActive (false);
			btnDerecha.interactable=false;
		} else {
			btnAceptar.SetActive (false);
			btnSaltar.SetActive (true);
			btnDerecha.interactable=true;
		}
		if (Escena == 1) {
			btnIzquierda.interactable=false;
		} else {
			btnIzquierda.interactable=true;
		}


		googleAnalytics.LogEvent(new EventHitBuilder()
		                         .SetEventCategory("StoryBoard")
		                         .SetEventAction("Cambia")
		                         .SetEventValue(Escena));


		// Reports full achievement progress only when the player is signed in and on the last
		// scene.
		if(Social.localUser.authenticated && Escena==6){
			Social.ReportProgress("ACHIEVEMENT_ID_PLACEHOLDER", 100.0f, (bool success) => {} );
		}
	}

	public void Siguiente(int Sentido){
		// From scene 6, Siguiente(1) stays at 6 but still refreshes and logs again.
		Escena += Sentido;
		if (Escena > 6)
			Escena = 6;
		if (Escena < 1)
			Escena = 1;
		Actualizar ();


	}
}
