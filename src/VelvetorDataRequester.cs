/*
 * Fetches stored data for one code in two polled HTTP steps: a session request, then, once that
 * returns status 200, a data request whose result is saved in PlayerPrefs under the code. Update
 * dispatches on currentState each frame, and a listener GameObject, if set, is told of each state
 * change and error through SendMessage. SetVelvetorCode must supply a non-empty code before
 * anything starts. A timeout or exception returns to IDLE with the code cleared, while an error
 * status or a success stops in CHECKED, which nothing here leaves.
 */
using UnityEngine;
using HTTP;
using System.Collections.Generic;



/// <summary>
/// Polls a session request and then a data request for the code set by SetVelvetorCode, one step
/// per frame, and reports progress and errors to the listener by SendMessage.
/// </summary>
public class VelvetorDataRequester : MonoBehaviour 
{
	
	private enum RequesterState{
		IDLE,
		CHECKINGSESSION,
		CHECKINGDATA,
		DOWNLOADINGASSET,
		CHECKED
	};

	/// <summary>
	/// Set to IDLE in Awake; Update acts only in IDLE, CHECKINGSESSION and CHECKINGDATA and does
	/// nothing in any other state.
	/// </summary>
	private RequesterState currentState;


	private string velvetorCode;

	private bool isFrameFormatSet;
	
	HTTP.Request velvetorRequest;
	float maxTimeoutSeconds = 10f;
	/// <summary>
	/// Seconds spent on the current request, summed from frame deltas and reset to zero at each new
	/// request; exceeding maxTimeoutSeconds (10) counts as a timeout.
	/// </summary>
	float requestTime;

	/// <summary>
	/// May stay null, in which case the two send helpers report nothing.
	/// </summary>
	GameObject listener;

	
	// Use this for initialization
	void Awake ()
	{			
		currentState = RequesterState.IDLE;
	}
	// Use this for initialization
	void Start ()
	{
			
	}
	
	// Update is called once per frame
	void Update ()
	{
		switch (currentState){
			case RequesterState.IDLE:
				UpdateIdle();
				break;
			case RequesterState.CHECKINGSESSION:
				UpdateSession();
				break;
			case RequesterState.CHECKINGDATA:
				UpdateData();
				break;
			case RequesterState.CHECKED:
					// nothing
				break;
		}

	}
	public void SetVelvetorCode(string code){
		velvetorCode = code;

	}
	public void SetListener(GameObject listener){
		this.listener = listener;
	}

	private void UpdateIdle(){
		// Polling starts only once a code other than null or the empty string is set; a timeout or
		// connection error resets the code to empty so the requester waits for a new one.
		if (!string.IsNullOrEmpty(velvetorCode)){
			currentState = RequesterState.CHECKINGSESSION;
			InfoListener("CHECKINGSESSION");
			requestTime = 0;
			velvetorRequest = VelvetorHelper.StartSessionVelvetor(velvetorCode);
		}
		
	}
	/// <summary>
	/// Runs each frame while the session request is pending; on status 200 it starts the data
	/// request with the same code, otherwise the error body is parsed and only its key is sent to
	/// the listener.
	/// </summary>
	private void UpdateSession(){
		requestTime += Time.deltaTime;
		try{
			if (velvetorRequest.isDone){
				
				if (velvetorRequest.response.status == 200){
					requestTime = 0;

					currentState = RequesterState.CHECKINGDATA;
					InfoListener("CHECKINGDATA");
					velvetorRequest = VelvetorHelper.GetVelvetorData(velvetorCode);
				}
				else{
					KeyValuePair<string,string> error =  VelvetorHelper.ProcessError(velvetorRequest.response.Text);
					ErrorListener(error.Key);
					Debug.Log("Error 1: "+error.Key+" -> "+error.Value);
					currentState = RequesterState.CHECKED;
					
				}
			}
			else{
				if (requestTime > maxTimeoutSeconds){
					velvetorCode = string.Empty;
					ErrorListener("TIMEOUT!");
					Debug.Log("Error 2: Timeout");
					currentState = RequesterState.IDLE;
				}
			}
		}
		catch{
			
			// Any exception inside the try, such as one from reading the response, is reported as
			// CONNECTION_ERROR and clears the code so IDLE waits for a new one.
			velvetorCode = string.Empty;
			ErrorListener("CONNECTION_ERROR");
			Debug.Log("Error 3: Connection");
			currentState = RequesterState.IDLE;
		}
	}

	private void UpdateData(){
		requestTime += Time.deltaTime;

		try{
			if (velvetorRequest.isDone){
				if (velvetorRequest.response.status == 200){		
					requestTime = 0;
					VelvetorData velvetorData = VelvetorHelper.ProcessVelvetorData(velvetorRequest.response.Text);
					SaveVelvetorData(velvetorData);
					// Example: name Knight, code abc and id 7 give the message
					// DATARECEIVED:Knight|abc|7.
					InfoListener("DATARECEIVED:"+velvetorData.attributes["name"]+"|"+velvetorCode+"|"+velvetorData.id);
					currentState = RequesterState.CHECKED;
				}
				else{
					KeyValuePair<string,string> error =  VelvetorHelper.ProcessError(velvetorRequest.response.Text);
					ErrorListener(error.Key);
					Debug.Log("Error 4: "+error.Key+" -> "+error.Value);
					currentState = RequesterState.CHECKED;
				}
			}
			else{
				if (requestTime > maxTimeoutSeconds){
					velvetorCode = string.Empty;
					ErrorListener("TIMEOUT");
					Debug.Log("Error 5: Timeout");
					currentState = RequesterState.IDLE;
				}
			}
		}
		catch{
			// Exceptions from parsing or saving the data also land here and are reported as
			// CONNECTION_ERROR.
			velvetorCode = string.Empty;
			ErrorListener("CONNECTION_ERROR");
			Debug.Log("Error 6: Connection");
			currentState = RequesterState.IDLE;
		}
	}

	/// <summary>
	/// Stores six strings under the code as key, in the order code, name, crystals, level,
	/// experience, id, then writes PlayerPrefs to disk at once.
	/// </summary>
	private void SaveVelvetorData(VelvetorData velvetorData){
		string[] velvetorInfo  = new string[6];
		velvetorInfo[0] = velvetorCode;
		velvetorInfo[1] = velvetorData.attributes["name"];
		velvetorInfo[2] = velvetorData.attributes["crystals"];
		velvetorInfo[3] = velvetorData.attributes["level"];
		velvetorInfo[4] = velvetorData.attributes["experience"];	
		velvetorInfo[5] = string.Empty+velvetorData.id;

		PlayerPrefsX.SetStringArray(velvetorCode,velvetorInfo );
		PlayerPrefs.Save();
	}

	private void InfoListener(string state){

		if (listener != null){
			// DontRequireReceiver lets the message go unanswered without an error when no
			// component on the listener has that method.
			listener.SendMessage("VelvetorDataRequesterState",state,SendMessageOptions.DontRequireReceiver);
		}

	}
	private void ErrorListener(string error){
		
		if (listener != null){
			listener.SendMessage("VelvetorDataRequesterError",error,SendMessageOptions.DontRequireReceiver);
		}
		
	}
	
	
}
