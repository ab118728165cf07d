/*
 * Shows the chosen robot in the menu by building a scaled holder object around its model,
 * replacing any previous one. The menu calls these methods through BroadcastMessage.
 */
using UnityEngine;
using UnityEngine.UI;

public class SeleccionRobot : MonoBehaviour {
	public GameObject GOPlayer;
	public RobotDatabase Robots;
	private GameObject RobotOn;
	private GameObject Player;
	
	
	void Start () {
		MostrarRobotSeleccionado();
	} 
	
	/// <summary>
	/// The model is parented before the holder is rotated and scaled to 2.5, so it follows both
	/// changes.
	/// </summary>
	public void MontarRobot(int ID){
		EliminarRobot();
		Player = Instantiate(GOPlayer);
		RobotOn = Instantiate(Robots.GetByID (ID).Robot);
		RobotOn.transform.position = new Vector3(0,-1,0);
		Player.transform.position = new Vector3(0,-1,0);
		RobotOn.transform.SetParent(Player.transform);
		RobotOn.transform.localScale = Vector3.one;
		Player.transform.Rotate (10,180, 0);
		Player.transform.localScale = new Vector3 (2.5f,2.5f,2.5f); 
	}
	
	public void MostrarRobotSeleccionado(){
		MontarRobot (Variables.IDRobot);
	}
	/// <summary>
	/// Destroying the holder also removes the model parented to it.
	/// </summary>
	public void EliminarRobot(){	
		if(Player != null){
			Destroy(Player.gameObject);
		}
	}
}
