using UnityEngine;

/// <summary>
/// Sits on the GameObject named MainLogic: hands each toy code to a fresh VelvetorDataRequester and
/// counts the gems got.
/// </summary>
public class MainLogic : MonoBehaviour
{
	public int gems;
	private VelvetorDataRequester requester;

	void Awake()
	{
		VelvetorHelper.Initialize();
	}

	public void NFC_textReceived(string code)
	{
		// A requester ends for good once checked, so each code gets its own.
		if (requester != null)
			Destroy(requester);
		requester = gameObject.AddComponent<VelvetorDataRequester>();
		requester.SetListener(gameObject);
		requester.SetVelvetorCode(code);
	}

	public void QR_scanCode()
	{
		IOSQRReader.Scan(gameObject.name, "NFC_textReceived");
	}

	public void GotGem()
	{
		gems++;
	}

	void VelvetorDataRequesterState(string state)
	{
		Debug.Log(state);
	}

	void VelvetorDataRequesterError(string error)
	{
		Debug.Log(error);
	}
}
