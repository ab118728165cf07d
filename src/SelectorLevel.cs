/*
 * Keeps its object only when the current level appears in Level; otherwise it destroys the object
 * immediately in Awake.
 */
using UnityEngine;

public class SelectorLevel : MonoBehaviour {

	public int[] Level;
	bool Eliminar = true;

	void Awake () {

		for (int i = 0; i < Level.Length; i++)
		{
			if (Level[i] == Variables.NivelEnJuego)
			{
				Eliminar = false;
			}
		}

		if (Eliminar)
		{
			DestroyImmediate(this.gameObject);
		}
	}
}
