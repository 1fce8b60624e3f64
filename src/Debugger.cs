/*
 * Draws an on-screen debug panel that sends a typed code to MainLogic, toggles NFC scanning and
 * starts a QR scan. The text field rewrites requestCode every GUI pass. Pressing Get strips known
 * link prefixes so only the trailing code reaches NFC_textReceived. The NFC button keeps its own
 * on/off state in scanNFC.
 */
using UnityEngine;
using System.Text.RegularExpressions;

public class Debugger: MonoBehaviour
{
	public MainLogic main;
	private string requestCode = "https://scan.codes.example/NCgABKHVlJm5vcGtypvxmRuecUhpeHJ81dNcHQ";
	/// <summary>
	/// Tracks whether this panel last started or stopped NFC; it starts false, so the first press
	/// starts scanning.
	/// </summary>
	private bool scanNFC;


	void Start()
	{
	}

	

	void Update()
	{

	}
	
	
	void OnGUI() 
	{

		GUILayout.BeginVertical ();
		GUILayout.BeginHorizontal ();
		requestCode = GUILayout.TextField (requestCode);
		// An empty field does nothing. Each prefix is removed in both http and https form,
		// ignoring case.
		if (GUILayout.Button ("Get") && requestCode != string.Empty) {
			requestCode = Regex.Replace(requestCode, "http://scan.codes.example/", string.Empty,RegexOptions.IgnoreCase);
			requestCode = Regex.Replace(requestCode, "https://scan.codes.example/", string.Empty,RegexOptions.IgnoreCase);
			requestCode = Regex.Replace(requestCode, "http://short.example/", string.Empty,RegexOptions.IgnoreCase);
			requestCode = Regex.Replace(requestCode, "https://short.example/", string.Empty,RegexOptions.IgnoreCase);
			requestCode = Regex.Replace(requestCode, "http://demo.short.example/", string.Empty,RegexOptions.IgnoreCase);
			requestCode = Regex.Replace(requestCode, "https://demo.short.example/", string.Empty,RegexOptions.IgnoreCase);
			main.NFC_textReceived(requestCode);
		}
		GUILayout.EndHorizontal ();
		

		if (GUILayout.Button ("NFC Scan", GUILayout.Width (200), GUILayout.Height (100)))
		{
			// The flag flips before the call, so a second press stops what the first one started.
			scanNFC = !scanNFC;
			if (scanNFC)
				NFCPlugin.Instance.StartNFC ();
			else
				NFCPlugin.Instance.StopNFC ();
		}

	    if (GUILayout.Button ("QR Scan", GUILayout.Width (200), GUILayout.Height (100)))
		{
			main.QR_scanCode();
		}

		GUILayout.EndVertical ();
    }
}
