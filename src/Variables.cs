using UnityEngine;

/// <summary>
/// Estado del juego compartido por todas las escenas. Logging.CargarPartida lo rellena al empezar.
/// </summary>
public class Variables {
	//Nivel que se está jugando (empieza en 1)
	public static int NivelEnJuego = 1;
	public static int Nivelescompletados;
	public static int Lingotes;
	//Mejor tiempo de cada nivel (0 = sin tiempo)
	public static float[] Marks;
	public static int IDRobot;
	public static bool[] RobotsBloqueados;
	public static int IDSpell;
	//Cantidad de cada spell
	public static int[] Cantidades;
	public static bool Mute1;
	public static bool Mute2;
	public static bool Zoom;
	public static bool InvertirCamara;
	public static bool Pausa;
	//Momento del último anuncio y del último lingote cogido
	public static float TiempoADS;
	public static float TiempoLingote;
	public static bool LogroTurbo;
	//Lingotes que da ver un anuncio
	public static int PrecioAnuncio = 5;
}
