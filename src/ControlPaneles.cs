using UnityEngine;

/// <summary>
/// Recibe "Cambia" en el Canvas: muestra el panel N y oculta los demás.
/// </summary>
public class ControlPaneles : MonoBehaviour {

	public CanvasGroup[] Paneles;

	public void Cambia (int N) {
		for (int i = 0; i < Paneles.Length; i++) {
			bool Visible = i == N;
			Paneles[i].alpha = Visible ? 1 : 0;
			Paneles[i].interactable = Visible;
			Paneles[i].blocksRaycasts = Visible;
		}
	}
}
