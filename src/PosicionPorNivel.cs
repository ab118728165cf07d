/*
 * Places this camera for the current level and lets UI controls zoom and pan it. Start picks a
 * preset from the parallel arrays, and Zoom, MoveX and MoveZ work relative to that preset, scaled
 * by its sensitivity. The pan methods also switch the matching buttons off at their limits.
 */
using UnityEngine;
using UnityEngine.UI;

public class PosicionPorNivel : MonoBehaviour {

	public Transform[] Posiciones;
	public int[] NivelRango;
	public float[] Tamanos;
	public float[] Sensivilidad;

  public Scrollbar SZoom;
  public Button[] btnMove;


	private float iniTamano;
	private Vector3 iniPos;
  private float iniSensivilidad;

  private float X;
  private float Z;

	private Camera Camara;
	
	// Use this for initialization
	void Awake () {
		Camara = GetComponent<Camera>();
	}

	void Start () {
		// Later matches overwrite earlier ones, so the last range not above the current level
		// wins; with ranges 1, 5, 10 and level 7, index 1 is used.
		for (int i = 0; i < NivelRango.Length; i++)
		{
			if (Variables.NivelEnJuego >= NivelRango[i])
			{
				transform.position = Posiciones[i].position;
					transform.rotation = Posiciones[i].rotation;
					Camara.orthographicSize = Tamanos[i];
          iniSensivilidad = Sensivilidad[i];
			}
		}

    iniTamano = Camara.orthographicSize;
    iniPos = transform.position;
	}
	
	public void Zoom () {
		// A slider value of 0 keeps the preset size, and a value of 1 shrinks it by the full
		// sensitivity.
		Camara.orthographicSize = iniTamano - (iniSensivilidad * SZoom.value);
	}

  public void MoveX(float movX)
  {
    X += movX;


    // The limit is tested after the step is added, so X can end one step past 8.
    if (X > 8)
    {
      btnMove[0].interactable = false;
    }
    else
    {
      btnMove[0].interactable = true;
    }

    if (X < -8)
    {
      btnMove[1].interactable = false;
    }
    else
    {
      btnMove[1].interactable = true;
    }

    AplicarMovimiento();

  }

  public void MoveZ(float movZ)
  {
    Z += movZ;

    if (Z < -15)
    {
      btnMove[2].interactable = false;
    }
    else
    {
      btnMove[2].interactable = true;
    }

    if (Z > 15)
    {
      btnMove[3].interactable = false;
    }
    else
    {
      btnMove[3].interactable = true;
    }

    AplicarMovimiento();

  }

  void AplicarMovimiento()
  {
    // Each unit of X or Z moves the camera by a tenth of the sensitivity.
    transform.position = iniPos + new Vector3(0.1F * iniSensivilidad * X, 0F, 0.1F * iniSensivilidad * Z );
  }



}
