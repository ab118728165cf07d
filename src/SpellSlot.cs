/*
 * A button for one spell. Actualizar reads the spell from DBSpells and its stock from
 * Variables.Cantidades, then shows the icon and count. It then either re-enables the button after
 * the cooldown or keeps it disabled when the stock is empty. A click plays a sound and selects the
 * spell in the workshop scene "0". Outside that scene it casts the spell through GS and saves the
 * lower stock, or, while paused, stores it as the chosen spell.
 */
using UnityEngine;
using UnityEngine.UI;


public class SpellSlot : MonoBehaviour {

	public UISpellDatabase DBSpells;
	public Image Icono;
	public GameObject goCantidad;
	public TallerSpells Taller;
	public GameObject Pulsado;

	public int IDSpell;
	public GameSpell GS;

	UISpellInfo Spell;
	Text txCantidad;
	Button B;
	// Use this for initialization
	void Start () {


		txCantidad=goCantidad.GetComponentInChildren<Text>();
		B = gameObject.GetComponent<Button>();
		B.onClick.AddListener(() => {UsarSpell();} );
		Actualizar();
	}
	
	public void Actualizar(){
		// Cancels any pending re-enable so repeated calls never stack timers. With a Cooldown of
		// 5, the button turns interactable 5 seconds after the latest call.
		CancelInvoke ("Activar");
		Spell = DBSpells.GetByID (IDSpell);
		Icono.sprite = Spell.Icon;
		if(Spell.Infinito){
			goCantidad.SetActive(false);
		}
		else{
			goCantidad.SetActive(true);
			txCantidad.text = Variables.Cantidades[IDSpell].ToString();
		}
		
		// The stock is checked for infinite spells too, so outside scene "0" one with a zero count
		// stays disabled.
		if(Variables.Cantidades[IDSpell]>0 || Application.loadedLevelName=="0"){
			Invoke("Activar", Spell.Cooldown);
		}else{
			Desactivar();
		}
	}
	public void Activar(){
		if(B!=null)B.interactable=true;
	}
	public void Desactivar(){
		if(B!=null)B.interactable=false;
	}

	public void UsarSpell(){

		AudioSource Altavoz = gameObject.GetComponentInParent<AudioSource> ();
		if (Altavoz != null && Altavoz.isActiveAndEnabled) {
			Altavoz.Play();
		}

		if (Application.loadedLevelName == "0") {
			Taller.ActualizarSpell (IDSpell);
		} else {
			if (Variables.Pausa == false) {
				B.interactable = false;
				GS.UsarSpell (IDSpell);
				if (DBSpells.GetByID (IDSpell).Infinito == false) {
					if (Variables.Cantidades [IDSpell] > 0) {
						Variables.Cantidades [IDSpell]--;
					}
					PlayerPrefs.SetInt ("Spell" + IDSpell, Variables.Cantidades [IDSpell]);
				}
				GS.ActualizarSpell ();
			} else {
				Variables.IDSpell = IDSpell;
				PlayerPrefs.SetInt ("IDSpell", IDSpell);

				GS.ActualizarSpell ();
				GS.CerrarCuadroSpell();
			}
		}
	}
	/// <summary>
	/// Pulsado is shown on every slot except the one whose IDSpell matches the selected ID.
	/// </summary>
	public void Sel(int ID){
		if (ID == IDSpell) {
			Pulsado.SetActive (false);
		} else {
			Pulsado.SetActive(true);
		}
	}
}
