// Stand-in for the device's NFC reader plugin: while started, a tag the host presents sends its text to MainLogic.
using UnityEngine;

public class NFCPlugin
{
	public static readonly NFCPlugin Instance = new NFCPlugin();
	bool reading;

	public void StartNFC() => reading = true;
	public void StopNFC() => reading = false;

	public void PresentTag(string text)
	{
		if (reading)
			GameObject.Find("MainLogic").SendMessage("NFC_textReceived", text, SendMessageOptions.DontRequireReceiver);
	}
}
