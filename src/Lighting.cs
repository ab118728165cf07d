/*
 * Starts an attached Light, optionally switched off for a delay, then dims its intensity each
 * frame at a fixed rate while the light is on.
 */
using System;

using UnityEngine;

[Serializable]
public partial class Lighting : MonoBehaviour
{
	public float lighting;
	public float flashTimer;
	public bool flashFlg;
	private Light lightPower;

	public Lighting()
	{
		lighting = 1;
		flashTimer = 0.3f;
	}

	public System.Collections.IEnumerator Start()
	{
		lightPower = this.GetComponent<Light>();
		if (flashFlg)
		{
			lightPower.enabled = false;
			yield return new WaitForSeconds(flashTimer);
			lightPower.enabled = true;
		}
	}
	public void  Update()
	{
		// Dimming pauses while the flash delay keeps the light off. At lighting 1, an intensity of
		// 1 fades out in about one second.
		if (lightPower.intensity > 0 && lightPower.enabled)
			lightPower.intensity -= lighting * Time.deltaTime;
	}
}
