/*
 * Shows a level's star count by toggling three star objects, filling from the end of the array
 * inward.
 */
using UnityEngine;
using UnityEngine.UI;

public class MarkStarsAuto : MonoBehaviour {
	public LevelDatabase LevelsDatabase;
	public int Nivel;
	public GameObject[] Stars = new GameObject[3];


	/// <summary>
	/// Two stars hides Stars[0] and shows the other two; counts outside 0 to 3 leave the stars as
	/// they are.
	/// </summary>
	public void Estrellas() {
		switch (LevelsDatabase.GetByID (Nivel).GetStars ()) {
		case 3:
			Stars [0].SetActive(true);
			Stars [1].SetActive(true);
			Stars [2].SetActive(true);
			break;
		case 2:
			Stars [0].SetActive(false);
			Stars [1].SetActive(true);
			Stars [2].SetActive(true);
			break;
		case 1:
			Stars [0].SetActive(false);
			Stars [1].SetActive(false);
			Stars [2].SetActive(true);
			break;
		case 0:
			Stars [0].SetActive(false);
			Stars [1].SetActive(false);
			Stars [2].SetActive(false);
			break;
		default: 
			break;
		}
	}
}
