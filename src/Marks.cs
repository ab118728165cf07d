/*
 * Fills the records board with one entry for each level that has a positive best time, showing
 * Planta-Nivel and the time, then removes itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class Marks : MonoBehaviour {
	public LevelDatabase DBLevels;
	public GameObject GMark;
	public Transform Board;
	public Scrollbar ScrollBar;
	
	void Start () {
		ActualizarMark ();
	}
	
	public void ActualizarMark() {
		// Destroy takes effect after the frame, so the children stay in place while this loop
		// walks them by index.
		for(int	a = 0; a < Board.childCount; a++){
			Destroy(Board.GetChild(a).gameObject);
		}
		for(int	a = 0; a < DBLevels.GetLength(); a++){
			if(Variables.Marks[a] > 0){
				GameObject Marcador = Instantiate(GMark);
				Marcador.transform.SetParent(Board);
				Marcador.transform.localScale = Vector3.one;
				Marcador.GetComponent<RectTransform>().localPosition = Vector3.zero;
				Text[] Textos = Marcador.GetComponentsInChildren<Text>();
				Textos[0].text = DBLevels.levels[a].Planta.ToString()+"-"+DBLevels.levels[a].Nivel.ToString();
				// F0 rounds to whole seconds, so 12.6 becomes "13s".
				Textos[1].text = Variables.Marks[a].ToString("F0")+"s";
				Marcador.GetComponentInChildren<MarkStarsAuto>().Nivel = a;
				Marcador.GetComponentInChildren<MarkStarsAuto>().Estrellas();
			}
		}
		ScrollBar.value = 1;
		// The component removes itself after building the board once.
		DestroyImmediate(this);
	}
}
