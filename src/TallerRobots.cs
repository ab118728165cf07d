/*
 * Robot shop browser. Start collects the robot IDs the player may see, and PunteroRobot is an
 * index into that list, not a robot ID. btnnNextRobot moves the index with wrap-around.
 * ActualizaDatos shows that robot's model, texts, price and speed bar and sets the buy, lock and
 * select controls. Seleccionar and Comprar change the saved robot state and then refresh the same
 * view.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class TallerRobots : MonoBehaviour {
	public RobotDatabase BDRobots;
	public Button btnComprar;
	public Text txPrecioRobot;
	public GameObject btnLock;
	public GameObject btnSeleccionar;
	public Transform BarraVelocidad;

	Memoria M;
	GoogleAnalyticsV3 googleAnalytics;
	SeleccionRobot Selector;
	Traductor0 Texto;

	int PunteroRobot;
	List<int> IDRobotsDisponibles;

	void Start () {
		M = GameObject.FindGameObjectWithTag ("GeneralScrip").GetComponent<Memoria>();
		googleAnalytics = GameObject.FindGameObjectWithTag("GuardarJuego").GetComponentInChildren<GoogleAnalyticsV3>();
		Selector = GameObject.FindGameObjectWithTag ("GeneralScrip").GetComponent<SeleccionRobot>();
		Texto = GameObject.FindGameObjectWithTag ("GeneralScrip").GetComponent<Traductor0>();


		IDRobotsDisponibles = new List<int> (0);
		for (int i = 0; i < Variables.RobotsBloqueados.Length; i++) {
			// A robot is listed unless it is both hidden and still locked, so a hidden robot
			// appears once it is unlocked.
			if(BDRobots.GetByID(i).Oculto==false || Variables.RobotsBloqueados[i]==false){
				IDRobotsDisponibles.Add(i);
			}
		}

	}
	public void btnnNextRobot(int Sentido){
		PunteroRobot += Sentido;
		PunteroRobot = Contener (PunteroRobot);
		ActualizaDatos ();
	}
	int Contener(int X){
		// Wraps the index: with 4 entries, 4 becomes 0 and -1 becomes 3.
		if (X >= IDRobotsDisponibles.Count) {
			X=0;
		}else
		if (X < 0) {
			X= IDRobotsDisponibles.Count-1;
		}
		return X;
	}
	public void ActualizaDatos(){  //Actualiza los datos de la beestia seleccionada
		int IDR = IDRobotsDisponibles[PunteroRobot];
		Selector.MontarRobot (IDR);
		Texto.TraducctorRobots(IDR);
		txPrecioRobot.text = BDRobots.GetByID (IDR).Precio.ToString ();
		// Velocidad is scaled by a tenth, so a speed of 7 gives a bar 0.7 wide.
		BarraVelocidad.localScale=new Vector3(BDRobots.GetByID (IDR).Velocidad /10f,1,1);

		if (Variables.RobotsBloqueados [IDR]) {
			btnLock.SetActive(true);
			btnSeleccionar.SetActive(false);
			if(Variables.Lingotes>=BDRobots.GetByID (IDR).Precio){
				btnComprar.interactable=true;
			}else{
				btnComprar.interactable=false;
			}

		} else {
			btnComprar.interactable=false;
			btnLock.SetActive(false);
			// For an owned robot, the select button is hidden only when it is already the chosen
			// one.
			if(IDR==Variables.IDRobot){
				btnSeleccionar.SetActive(false);
			}else{
				btnSeleccionar.SetActive(true);
			}

		}

	}
	public void Seleccionar(){  //Selecciona la beestia actual
		Variables.IDRobot = IDRobotsDisponibles[PunteroRobot];
		PlayerPrefs.SetInt ("IDRobot", Variables.IDRobot);
		ActualizaDatos ();
	}

	public void Comprar(){  //Compra la beestia
		// Does not check funds itself; it expects to be reached through btnComprar, which
		// ActualizaDatos enables only for a locked robot the player can afford.
		Variables.Lingotes -= BDRobots.GetByID (IDRobotsDisponibles[PunteroRobot]).Precio;
		PlayerPrefs.SetInt ("Lingotes", Variables.Lingotes);
		Variables.RobotsBloqueados [IDRobotsDisponibles[PunteroRobot]] = false;
		PlayerPrefs.SetInt ("Robot" + IDRobotsDisponibles[PunteroRobot], 0);

		M.ActualizaDatos ();
		ActualizaDatos ();

		AutoSave.isSaveNeeded = true;


		googleAnalytics.LogEvent(new EventHitBuilder()
		                         .SetEventCategory("Robot")
		                         .SetEventAction("Comprar")
		                         .SetEventValue(IDRobotsDisponibles[PunteroRobot]));
	}
}
