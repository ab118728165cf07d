using UnityEngine;

/// <summary>
/// Lanza los spells en el juego: 0 salto, 1 escudo, 2 turbo y 3 limpia la niebla.
/// </summary>
public class GameSpell : MonoBehaviour {

	//Velocidad que suma el turbo
	public float IncrementoTurbo = 5.0F;
	//Slot del HUD que muestra el spell elegido
	public SpellSlot SlotHUD;
	//Cuadro de spells del panel de pausa
	public GameObject CuadroSpell;

	private InterfaceGame IG;
	private ParticleSystem Niebla;

	void Start () {
		IG = GameObject.FindGameObjectWithTag ("IG").GetComponent<InterfaceGame> ();
		ActualizarSpell ();
	}

	public void UsarSpell (int ID) {
		switch (ID) {
		case 0:
			IG.Player.GetComponent<ThidPersonController> ().Saltar ();
			break;
		case 1:
			IG.TieneEscudo = true;
			break;
		case 2:
			IG.Player.GetComponent<ThidPersonController> ().MovementSpeed += IncrementoTurbo;
			Variables.LogroTurbo = true;
			break;
		case 3:
			if (Niebla != null) {
				Niebla.Stop ();
			}
			break;
		}
	}

	public void EliminarEscudo () {
		IG.TieneEscudo = false;
	}

	//Al morir se pierden los efectos de los spells
	public void LimpiarSpell () {
		EliminarEscudo ();
		Variables.LogroTurbo = false;
	}

	public void ActualizarSpell () {
		SlotHUD.IDSpell = Variables.IDSpell;
		IG.BroadcastMessage ("Actualizar");
	}

	public void CerrarCuadroSpell () {
		CuadroSpell.SetActive (false);
		IG.CerrarMapa ();
	}

	public void SetNiebla (ParticleSystem P) {
		Niebla = P;
	}
}
