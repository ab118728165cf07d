using UnityEngine;
using Google;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;

/// <summary>
/// The level-select pager shows 18 levels per page. Unlocked levels get toggles that start the
/// level; locked ones get a lock placeholder.
/// </summary>
public class LevelsManaguer : MonoBehaviour
{
    //Objeto que muestra la página en Pantalla
    public Text txPaginacion;
	
	//Botón de página siguiente
	public Button btnRight;
	
	//Botón de página anterior
	public Button btnLeft;
	
	//Objeto para crear un botón de los niveles
	public GameObject GONLevel;
	
	//Objeto para crear el objeto de bloqueo
	public GameObject GOLock;
	
	//Objeto para crear las paginas
	public GameObject GOPagina;
	
	//El nuemero de páginas total para cargar los niveles
	private int NPaginas;
	
	//La página actual a visualizar
	private int NPaginaActual = 1;
	
	//EL primer nivel de la página
	private int PriLevel;
	
	//El último nivel de la página, o de NN paginas (si es la última página)
	private int EndLevel;
	
	//Agrupador de objetos para que no se puedan seleccionar dos botones de nivel a la vez.
	private ToggleGroup Group;
	
	//Agrupador de los botones de nivel
	private Toggle[] btnLevel;
	
	//BD de niveles
	public LevelDatabase DBLevels;
	
	//Al iniciar la carga de objeto
	void Awake()
	{
		//Buscar el objeto de texto para mostrar la página, si no tiene asiganción previa en el inspector lo busca en este mismo objeto.
		if (txPaginacion == null)
		{
			// The fallback is a Text on this same object; Start removes the component if none is
			// found.
			txPaginacion = GetComponent<Text>();
		}
		
		//Buscar para el agrupador el control de los botones de los niveles
		Group = GOPagina.GetComponent<ToggleGroup>();
	}
	
	//Al principio del ciclo de la escena
	void Start ()
    {
		//Si no está inicilizado el texto, o la base de datos destruye el objetos
		if (txPaginacion == null || DBLevels == null)
		{
			// Destruct removes only this component, not the GameObject. The return skips sizing,
			// so ActualizaPagina must not be called afterwards.
			Destruct();
			return;
		}
		
		//Dimensionar el vector de botones de la primera página
		btnLevel = new Toggle[18];
		
		//Calcular el número máximo de páginas
		NPaginas = Mathf.CeilToInt(DBLevels.GetLength() / 18f);
	}
	
	//Función para mostrar la página elegida.
	public void ActualizaPagina()
	{
		//Mostrar el texto de la página actual en el formato 1/4
		txPaginacion.text = "<color=#aac7d6FF>" + NPaginaActual + "</color> / " + NPaginas;
		
		//Borrar si hubiera anteriores
		Transform[] TR = GOPagina.GetComponentsInChildren<Transform>();
		// GetComponentsInChildren includes GOPagina itself at index 0, so the loop starts at 1 to
		// keep the page container.
		if (TR.Length > 1)
		{
			for (int i = 1; i < TR.Length; i++)
			{
				if (TR[i] != null)
				{
					// DestroyImmediate removes the old buttons before the new ones are added in
					// the same frame. Children of an already destroyed button become null, which
					// is why there is a null check.
					DestroyImmediate(TR[i].gameObject);
				}
			}
		}
		
		//Calcular el primer nivel.
		PriLevel = (((NPaginaActual - 1) * 18) + 1);
		// PriLevel is 1-based: page 1 starts at 1 and page 2 at 19.
		EndLevel = PriLevel + 17;
		
		//Ajustar el último nivel
		if ((DBLevels.GetLength() - EndLevel) > 0)
		{
			//En todas las páginas que no sean la última usar 18
			EndLevel = 18;
		}
		else
		{
			//Es la última página, calculamos cuantos bloqueos desactivar
			EndLevel = EndLevel - DBLevels.GetLength();
			// EndLevel becomes the number of slots on this page. For example, with 40 levels on
			// page 3: PriLevel is 37 and EndLevel is 54, so 54 - 40 = 14 and 18 - 14 = 4 slots.
			EndLevel = 18 - EndLevel;
		}
		
		//Dibujar el primer nivel (que se sabe que esta desbloqueado)
		GameObject GOT = Instantiate(GONLevel);
		
		//Ajustamos que la ruta de los controles y el tamaño
		GOT.transform.SetParent(GOPagina.transform);
		GOT.transform.localScale = Vector3.one;
		// The position is zeroed after parenting, presumably so a layout group on GOPagina places
		// the button.
		GOT.GetComponent<RectTransform>().localPosition = Vector3.zero;
		
		//Escribimos el texto
		GOT.GetComponentInChildren<Text>().text = DBLevels.GetByID(PriLevel - 1).Planta.ToString() + "-" + DBLevels.GetByID(PriLevel - 1).Nivel.ToString();
		
		//Le indicamos el nivel al Toggle
		GOT.GetComponentInChildren<MarkStarsAuto>().Nivel = PriLevel - 1;
		
		//Mostramos las estrellas en el caso de que estén bloqueadas
		GOT.GetComponentInChildren<MarkStarsAuto>().Estrellas();
		
		//Le damos la ruta del controlador de botones (script) a los toggle
		GOT.GetComponentInChildren<Toggle>().group = Group;
		
		//Añadimos el botó a la lista completa de botones de la página
		btnLevel[0] = GOT.GetComponentInChildren<Toggle>();
		
		//Calbacks de valores
		GOT.GetComponent<Toggle>().onValueChanged.AddListener((value) =>
		                                                      {
			
			// The listener fires on both check and uncheck. PlayLevel finds whichever toggle is
			// currently on.
			PlayLevel();
			
		});
		
		//Dibujar cada nivel
		for (int i = 1; i < EndLevel; i++)
		{
			//Leemos si el nivel está bloqueado, y si el anterior tiene record hecho
			if ((PriLevel + i - 1) <= Variables.Nivelescompletados && Variables.Marks[(PriLevel + i - 1)-1] > 0)
			{
				//No está bloqueado
				//Dibujar el nivel no bloqueado
				GOT = Instantiate(GONLevel);
				
				//Ajustamos que la ruta de los controles y el tamaño
				GOT.transform.SetParent(GOPagina.transform);
				// Setting the scale after parenting undoes any scale inherited from the canvas.
				GOT.transform.localScale = Vector3.one;
				GOT.GetComponent<RectTransform>().localPosition = Vector3.zero;
				
				//Escribimos el texto
				GOT.GetComponentInChildren<Text>().text = DBLevels.GetByID(PriLevel+i-1).Planta.ToString() + "-" + DBLevels.GetByID(PriLevel + i-1).Nivel.ToString();
				
				//Le indicamos el nivel al Toggle
				GOT.GetComponentInChildren<MarkStarsAuto>().Nivel = PriLevel + i-1;
				
				//Mostramos las estrellas en el caso de que estén bloqueadas
				GOT.GetComponentInChildren<MarkStarsAuto>().Estrellas();
				
				//Le damos la ruta del controlador de botones (script) a los toggle
				GOT.GetComponentInChildren<Toggle>().group = Group;
				
				//Añadimos el botó a la lista completa de botones de la página
				btnLevel[i] = GOT.GetComponentInChildren<Toggle>();
				
				//Calbacks de valores
				GOT.GetComponent<Toggle>().onValueChanged.AddListener((value) =>
				                                                      {
					
					PlayLevel();
					
				});
				
			}
			else
			{
				//Está bloqueado
				//Dibujar el buton de bloqueado
				GOT = Instantiate(GOLock);
				
				//Ajustamos que la ruta de los controles y el tamaño
				GOT.transform.SetParent(GOPagina.transform);
				GOT.transform.localScale = Vector3.one;
				GOT.GetComponent<RectTransform>().localPosition = Vector3.zero;
			}
		}
		
		//Si son los primero niveles los primera páginas hay que desactivar el habilitar el botón de la izquierda
		if (NPaginaActual <= 1)
		{
			// The buttons are only enabled or disabled here. NextPage and PreviousPage rely on
			// this to stay within pages 1 to NPaginas.
			btnLeft.interactable = false;
		}
		else
		{
			btnLeft.interactable = true;
		}
		
		
		//Si es la última página, hay que desactivar el botón de la derecha
		if (NPaginaActual >= NPaginas)
		{
			btnRight.interactable = false;
		}
		else
		{
			btnRight.interactable = true;
		}
	}
	
	//Función para avanzar en el contado de páginas siguientes
	public void NextPage()
	{
		NPaginaActual++;
		// ActualizaPagina is only called from these page methods, so the first page is drawn when
		// an external caller triggers it.
		ActualizaPagina();
	}
	
	//Función para avanzar en el contador de páginas anteriores
	public void PreviousPage()
	{
		NPaginaActual--;
		ActualizaPagina();
	}
	
	//Función destroy en el caso que el objeto no puede mostrar las páginas
	void Destruct()
	{
		// Only this component is destroyed; the GameObject and its UI remain.
		DestroyImmediate(this);
	}
	
	//Función para cargar el nivel que el jugador ha elegido
	public void PlayLevel()
	{
		
		// The click sound comes from the nearest AudioSource on this object or a parent, if one is
		// active.
		AudioSource AS = gameObject.GetComponentInParent<AudioSource>();
		if (AS != null && AS.isActiveAndEnabled)
		{
			AS.Play();
		}

		//Iterar sobre los niveles de esta página
		for (int i = 0; i < btnLevel.Length; i++)
		{
			//Comprobar que el botón no es nulo y está activado
			if (btnLevel[i] != null && btnLevel[i].isOn)
			{
				//Actualizar el nivel al que queremos ir
				Variables.NivelEnJuego = i + PriLevel;
			}
		}

        // If no toggle is on, NivelEnJuego keeps its previous value and the loading scene still
        // starts.
        Application.LoadLevel("Cargando");
	}
}
