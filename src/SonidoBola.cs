/*
 * Plays its sound while the rigidbody moves fast and stops it when it slows.
 */
using UnityEngine;

public class SonidoBola : MonoBehaviour {

  public AudioClip[] Sonidos;

  private AudioSource Sonido;
  private Rigidbody Fisica;
  private Vector3 Velocidad;

  void Start () {

        Sonido = GetComponent<AudioSource>();
        Fisica = GetComponent<Rigidbody>();

    }

	void Update () {

      Velocidad = Fisica.velocity;

      // The check uses squared speed, so 30 is about 5.5 units per second, and at exactly 30
      // nothing changes.
      if (Sonido != null && Sonido.isActiveAndEnabled && !Sonido.isPlaying && Velocidad.sqrMagnitude > 30)
      {
          Sonido.Play();
      }
      else if (Sonido != null && Sonido.isActiveAndEnabled && Sonido.isPlaying && Velocidad.sqrMagnitude < 30) {

      Sonido.Stop();
      }
	}
  }
