using UnityEngine;

public class ControlLlamaradas : MonoBehaviour {

	public enum Tipos{TodoNada, Serie};
	public Tipos Tipo;
	public float TiempoOff = 5.0F;
	public float TiempoOn = 5.0F;

	private Llamarada[] Llamas;

	private int Indice;

	// Use this for initialization
	void Start () {

		Llamas = GetComponentsInChildren<Llamarada>();
		for (int i = 0; i < Llamas.Length; i++)
		{
			Llamas[i].Set(false);
		}

		switch (Tipo) {
			case Tipos.TodoNada:
				EnciendeTodos();
				break;
			case Tipos.Serie:
				EncenderSerie();
				break;
		}
	}


	void EnciendeTodos()
	{
		for (int i = 0; i < Llamas.Length; i++)
		{
			Llamas[i].Set(true);
		}

		Invoke("ApagaTodos", TiempoOn);
	}

	void ApagaTodos()
	{
		for (int i = 0; i < Llamas.Length; i++)
		{
			Llamas[i].Set(false);
		}

		Invoke("EnciendeTodos", TiempoOff);
	}


	void EncenderSerie()
	{
		Llamas[Indice].Set(true);
		Invoke("SiguienteFuego", TiempoOn);
	}

	void SiguienteFuego()
	{
		Llamas[Indice].Set(false);

		// With three flames, Indice goes 0, 1, 2, then back to 0.
		Indice++;
		if (Indice == Llamas.Length)
		{
			Indice = 0;
		}

		Invoke("EncenderSerie", TiempoOff);
	}


}
