/*
 * Toggles four settings and stores each as 1 or 0 in PlayerPrefs. It then refreshes the ON/OFF
 * objects, the Google icon colour and the audio snapshot from Variables.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

public class SettingManaguer : MonoBehaviour {
	public GameObject Mute1ON;
	public GameObject Mute1OFF;
	public GameObject Mute2ON;
	public GameObject Mute2OFF;
	public GameObject ZoomON;
	public GameObject ZoomOFF;
	public GameObject ICamaraON;
	public GameObject ICamaraOFF;
	public Image imgGoogle;

	private Traductor0 Texto;
	
	public AudioMixerSnapshot[] ModosSonoros;
	// Use this for initialization
	void Start () {
		Texto = GameObject.FindGameObjectWithTag ("GeneralScrip").GetComponent<Traductor0>();
		ActualizaValores ();
	}
	
	/// <summary>
	/// IDs 0 to 3 flip one setting each; any other ID just saves and refreshes.
	/// </summary>
	public void Boton (int ID) {
		switch(ID){
		case 0:
			Variables.Mute1 = !Variables.Mute1;
			break;
		case 1:
			Variables.Mute2 = !Variables.Mute2;
			break;
		case 2:
			Variables.Zoom = !Variables.Zoom;
			break;
		case 3:
			Variables.InvertirCamara = !Variables.InvertirCamara;
			break;
		default:
			break;
		}
		Guardar ();
		ActualizaValores ();
	}
	
	/// <summary>
	/// Writes the same keys that Logging.CargarPartida reads back, where nonzero means true.
	/// </summary>
	private void Guardar () {				
		PlayerPrefs.SetInt ("Mute1", Variables.Mute1?1:0);
		PlayerPrefs.SetInt ("Mute2", Variables.Mute2?1:0);
		PlayerPrefs.SetInt ("Zoom", Variables.Zoom?1:0);
		PlayerPrefs.SetInt ("InvertirCamara", Variables.InvertirCamara?1:0);
	}

	public void ActualizaValores () {
		// The icon turns red when signed in and green when not.
		if(Social.localUser.authenticated)
		{imgGoogle.color = Color.red;}else{imgGoogle.color = new Color32(0,255,65,255);}
		Texto.TraducctorBtnGoogle ();
		if (Variables.Mute1) {
			Mute1ON.SetActive(true);
			Mute1OFF.SetActive(false);
		}
		else{
			Mute1ON.SetActive(false);
			Mute1OFF.SetActive(true);
		}
		if (Variables.Mute2) {
			Mute2ON.SetActive(true);
			Mute2OFF.SetActive(false);
		}
		else{
			Mute2ON.SetActive(false);
			Mute2OFF.SetActive(true);
		}
		if (Variables.Zoom) {
			ZoomON.SetActive(true);
			ZoomOFF.SetActive(false);
		}
		else{
			ZoomON.SetActive(false);
			ZoomOFF.SetActive(true);
		}
		if (Variables.InvertirCamara) {
			ICamaraON.SetActive(true);
			ICamaraOFF.SetActive(false);
		}
		else{
			ICamaraON.SetActive(false);
			ICamaraOFF.SetActive(true);
		}
		// The snapshot index follows the mute pair: neither muted gives 0, only Mute1 gives 1,
		// only Mute2 gives 2, and both give 3. Each snapshot blends in over one second, and the
		// array needs four entries.
		if (!Variables.Mute1 && !Variables.Mute2) {
			ModosSonoros [0].TransitionTo (1.0f);
		} else if (Variables.Mute1 && !Variables.Mute2) {
			ModosSonoros[1].TransitionTo(1.0f);
		}
		else if (!Variables.Mute1 && Variables.Mute2) {
			ModosSonoros[2].TransitionTo(1.0f);		
		}
		else{
			ModosSonoros[3].TransitionTo(1.0f);
		}
	}
}
