/*
 * Spell shop. Start spawns a SpellSlot for each spell not marked Bloqueado. Clicking a slot in
 * this scene calls back ActualizarSpell, which marks that slot as selected, refreshes every slot,
 * shows the spell's description and price, and decides whether it can be bought. ComprarSpell adds
 * one to the stock, pays in Lingotes and saves both values.
 */
using UnityEngine;
using UnityEngine.UI;

public class TallerSpells : MonoBehaviour {

	public UISpellDatabase DBSpell;
	public GameObject SlotSpell;
	public Transform Slots;
	public Text txPrecio;
	public Button btnComprarSpell;

	private Memoria M;
	GoogleAnalyticsV3 googleAnalytics;
	Traductor0 Texto;


	int IDSpellSelecionado;
	// Use this for initialization
	void Start () {
		M = GameObject.FindGameObjectWithTag ("GeneralScrip").GetComponent<Memoria>();
		googleAnalytics = GameObject.FindGameObjectWithTag("GuardarJuego").GetComponentInChildren<GoogleAnalyticsV3>();
		Texto = GameObject.FindGameObjectWithTag ("GeneralScrip").GetComponent<Traductor0>();
		GenerarSpells ();
	}
	
	void GenerarSpells(){
		for (int i = 0; i < DBSpell.GetLength (); i++) {
			if(DBSpell.GetByID(i).Bloqueado==false){
				GameObject Obj= Instantiate(SlotSpell);
				Obj.transform.SetParent(Slots);
				Obj.transform.localScale = new Vector3(2,2,2);
				Obj.GetComponent<RectTransform>().localPosition=Vector3.zero;
				// Taller and IDSpell are assigned right after Instantiate, so they are in place
				// when the slot's Start calls Actualizar.
				Obj.GetComponent<SpellSlot>().Taller=this;
				Obj.GetComponent<SpellSlot>().IDSpell = i;
			}
		}
	}
	public void ActualizarSpell(int ID){
		IDSpellSelecionado = ID;
		Slots.BroadcastMessage ("Sel", ID);
		Slots.BroadcastMessage ("Actualizar");
		Texto.TraducctorSpell (ID);
		txPrecio.text = DBSpell.GetByID (ID).precio.ToString ();
		// Buying is blocked for an infinite spell already owned and for any spell dearer than the
		// Lingotes held. For example, a price of 50 with 40 Lingotes disables the button.
		if ((Variables.Cantidades[ID]>=1 && DBSpell.GetByID(ID).Infinito )|| DBSpell.GetByID(ID).precio > Variables.Lingotes) {
			btnComprarSpell.interactable=false;
		}else{
			btnComprarSpell.interactable=true;
		}
	}

	public void ComprarSpell(){

		Variables.Cantidades[IDSpellSelecionado]++;
		Variables.Lingotes -= DBSpell.GetByID(IDSpellSelecionado).precio;
		PlayerPrefs.SetInt ("Lingotes", Variables.Lingotes);
		PlayerPrefs.SetInt ("Spell" + IDSpellSelecionado, Variables.Cantidades[IDSpellSelecionado]);

		M.ActualizaDatos ();
		ActualizarSpell (IDSpellSelecionado);

		AutoSave.isSaveNeeded = true;

		googleAnalytics.LogEvent(new EventHitBuilder()
		                         .SetEventCategory("Spell")
		                         .SetEventAction("Comprar")
		                         .SetEventValue(IDSpellSelecionado));
	}
}
