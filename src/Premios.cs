/*
 * A reward worth Ganancia bars, collected once. Collecting it saves the new Lingotes total, flags
 * a save, plays its close animation and sound, and increments an achievement for a signed-in user.
 * The object is removed a second later.
 */
using UnityEngine;

public class Premios : MonoBehaviour {

	private int Ganancia = 3;
	private Animator Animaciones;
	private Animator UI;
	private AudioSource Sonido;
	private bool Recogido;

	// Use this for initialization
	void Start () {
		Animaciones = GetComponent<Animator>();
		UI = GameObject.FindGameObjectWithTag("IG").GetComponent<Animator>();
		Sonido = GetComponent<AudioSource>();

		// A reward collected less than 40 seconds ago removes new ones at start, while a
		// TiempoLingote of zero means none has been collected yet.
		if (Time.time - Variables.TiempoLingote < 40.0F && Variables.TiempoLingote != 0.0F)
		{
			Destroy(this.gameObject);
		}
	}

    void OnTriggerEnter(Collider other)
	{
	   if (other.tag == "Player" && !Recogido)
	   {
			// Recogido keeps a second contact during the delay below from paying again.
			Recogido = true;
			UI.SetTrigger("BotinExtra");

			Variables.Lingotes += Ganancia;
			PlayerPrefs.SetInt("Lingotes", Variables.Lingotes);
      AutoSave.isSaveNeeded = true;

			Animaciones.SetTrigger("Close");

	    if (Sonido != null && Sonido.isActiveAndEnabled)
	    {
	      Sonido.Play();
	    }

			Invoke("Destruccion", 1.0F);


			if (Social.localUser.authenticated) {
                GooglePlayGames.PlayGamesPlatform.Instance.IncrementAchievement("ACHIEVEMENT_ID_PLACEHOLDER", 1, (bool success) => {
              });
            }

			
			// Later rewards check against this timestamp in their Start.
			Variables.TiempoLingote = Time.time;

	   }
	}

void Destruccion()
{
	Destroy(this.gameObject);
}

}
