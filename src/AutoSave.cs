/*
 * Keeps the game's progress in a Play Games saved game named by NombrePartida. While isSaveNeeded
 * is set and a user is signed in, each Update opens that save, keeping the copy with the longest
 * playtime on conflict, and commits SaveDataBundle.ToByteArray() to it. A successful open clears
 * the flag and calls win2 on the InterfaceGame waiting in IG, then drops it. LoadAutoSave opens
 * the same save and hands its bytes to SaveDataBundle.FromByteArray. The object survives scene
 * loads.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;

/// <summary>
/// Guarda la partida en la nube de Play Games cuando se pide y hay un usuario conectado.
/// </summary>
public class AutoSave : MonoBehaviour {

	public static bool isSaveNeeded;
	//Interfaz que espera al guardado para terminar el win
	public static InterfaceGame IG;

	const string NombrePartida = "AutoSave";

	void Awake () {
		DontDestroyOnLoad (gameObject);
	}

	void Update () {
		if (isSaveNeeded && Social.localUser.authenticated) {
			PlayGamesPlatform.Instance.SavedGame.OpenWithAutomaticConflictResolution (NombrePartida, DataSource.ReadCacheOrNetwork,
				ConflictResolutionStrategy.UseLongestPlaytime, (SavedGameRequestStatus estado, ISavedGameMetadata partida) => {
				if (estado == SavedGameRequestStatus.Success) {
					PlayGamesPlatform.Instance.SavedGame.CommitUpdate (partida, new SavedGameMetadataUpdate.Builder ().Build (),
						SaveDataBundle.ToByteArray (), (SavedGameRequestStatus s, ISavedGameMetadata p) => {});
					isSaveNeeded = false;
					if (IG != null) {
						IG.win2 ();
						IG = null;
					}
				}
			});
		}
	}

	public void LoadAutoSave () {
		PlayGamesPlatform.Instance.SavedGame.OpenWithAutomaticConflictResolution (NombrePartida, DataSource.ReadCacheOrNetwork,
			ConflictResolutionStrategy.UseLongestPlaytime, (SavedGameRequestStatus estado, ISavedGameMetadata partida) => {
			if (estado == SavedGameRequestStatus.Success) {
				PlayGamesPlatform.Instance.SavedGame.ReadBinaryData (partida, (SavedGameRequestStatus s, byte[] datos) => {
					// Empty data is skipped, so the state already in memory is left as it was.
					if (datos.Length > 0) {
						SaveDataBundle.FromByteArray (datos);
					}
				});
			}
		});
	}
}
