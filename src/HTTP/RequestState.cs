using UnityEngine;


namespace HTTP
{
	/// <summary>
	/// The steps of a request in order: waiting, reading the response, done.
	/// </summary>
	public enum RequestState
	{
		Waiting,
		Reading,
		Done

	}
	
	

}
