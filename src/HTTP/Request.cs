using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace HTTP
{
	/// <summary>
	/// An HTTP request sent in the background; isDone turns true when the response is read, or
	/// with no response when the server can't be reached.
	/// </summary>
	public class Request
	{
		static readonly HttpClient client = new HttpClient();

		public string method;
		public string uri;
		public byte[] bytes;
		public Response response;
		public volatile RequestState state = RequestState.Waiting;
		private Dictionary<string, string> headers = new Dictionary<string, string>();

		public Request(string method, string uri)
		{
			this.method = method;
			this.uri = uri;
		}

		public bool isDone
		{
			get { return state == RequestState.Done; }
		}

		public void SetHeader(string name, string value)
		{
			headers[name] = value;
		}

		public void Send()
		{
			HttpRequestMessage message = new HttpRequestMessage(new HttpMethod(method), uri);
			if (bytes != null || method == "POST")
				message.Content = new ByteArrayContent(bytes ?? new byte[0]);
			foreach (KeyValuePair<string, string> header in headers)
				if (!message.Headers.TryAddWithoutValidation(header.Key, header.Value) && message.Content != null)
					message.Content.Headers.TryAddWithoutValidation(header.Key, header.Value);

			Task.Run(async () => {
				try {
					HttpResponseMessage received = await client.SendAsync(message);
					state = RequestState.Reading;
					response = new Response((int)received.StatusCode, await received.Content.ReadAsStringAsync());
				}
				catch (Exception) {
				}
				state = RequestState.Done;
			});
		}
	}
}
