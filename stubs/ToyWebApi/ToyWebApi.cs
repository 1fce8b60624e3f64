// Stands in for the toy's web API: serves the toys of toys.json on 127.0.0.1 and checks each request's OAuth 1.0 signature.
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using OAuth;

public class ToyWebApi : IDisposable
{
	readonly HttpListener listener = new HttpListener();
	readonly JsonNode data;
	public readonly string BaseUrl;

	public ToyWebApi()
	{
		using (Stream stream = typeof(ToyWebApi).Assembly.GetManifestResourceStream("toys.json"))
			data = JsonNode.Parse(stream);
		var probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		string root = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
		probe.Stop();
		BaseUrl = root + "v0_9";
		listener.Prefixes.Add(root);
		listener.Start();
		Task.Run(Serve);
	}

	public void Dispose() => listener.Close();

	async Task Serve()
	{
		while (listener.IsListening)
		{
			HttpListenerContext context;
			try
			{
				context = await listener.GetContextAsync();
			}
			catch (Exception)
			{
				return;
			}
			(int status, JsonNode body) answer;
			try
			{
				answer = Answer(context.Request);
			}
			catch (Exception e)
			{
				answer = Error(400, "BAD_REQUEST", e.Message);
			}
			byte[] bytes = Encoding.UTF8.GetBytes(answer.body.ToJsonString());
			context.Response.StatusCode = answer.status;
			context.Response.ContentType = "application/json";
			context.Response.OutputStream.Write(bytes);
			context.Response.Close();
		}
	}

	(int, JsonNode) Answer(HttpListenerRequest request)
	{
		if (!Signed(request))
			return Error(401, "UNAUTHORIZED", "The OAuth signature does not match");
		string[] path = request.Url.AbsolutePath.Split('/', StringSplitOptions.RemoveEmptyEntries);
		if (path.Length < 3 || path.Length > 4 || path[0] != "v0_9" || path[1] != "velvetor")
			return Error(404, "NOT_FOUND", "No such call");
		lock (data)
		{
			if (data["toys"][path[2]] is not JsonObject toy)
				return Error(404, "VELVETOR_NOT_FOUND", "No toy has the code " + path[2]);
			JsonArray attributes = toy["toyxattributes"].AsArray();
			switch (request.HttpMethod + " " + (path.Length == 4 ? path[3] : ""))
			{
				case "POST session":
					return (200, new JsonObject());
				case "GET ":
					return (200, toy.DeepClone());
				case "GET attributes":
					string[] names = request.QueryString.GetValues("attribute") ?? new string[0];
					return (200, new JsonArray(attributes.Where(a => names.Contains((string)a["name"])).Select(a => a.DeepClone()).ToArray()));
				case "POST attributes":
					foreach (JsonNode sent in JsonNode.Parse(request.InputStream).AsArray())
					{
						JsonNode old = attributes.FirstOrDefault(a => (string)a["name"] == (string)sent["name"]);
						if (old != null)
							old["value"] = (string)sent["value"];
						else
							attributes.Add(sent.DeepClone());
					}
					return (200, new JsonObject());
			}
		}
		return Error(404, "NOT_FOUND", "No such call");
	}

	bool Signed(HttpListenerRequest request)
	{
		Dictionary<string, string> fields = (request.Headers["Authorization"] ?? "").Replace("OAuth ", "").Split(',')
			.Select(f => f.Split('=', 2)).Where(f => f.Length == 2)
			.ToDictionary(f => f[0].Trim(), f => Uri.UnescapeDataString(f[1].Trim('"')));
		string key = (string)data["consumer"]["key"], timeStamp = fields.GetValueOrDefault("oauth_timestamp"), nonce = fields.GetValueOrDefault("oauth_nonce");
		return fields.GetValueOrDefault("oauth_consumer_key") == key && timeStamp != null && nonce != null
			&& fields.GetValueOrDefault("oauth_signature") == new OAuthBase().GenerateSignature(request.Url, key, (string)data["consumer"]["secret"], null, null, request.HttpMethod, timeStamp, nonce, out _, out _);
	}

	static (int, JsonNode) Error(int status, string code, string message) => (status, new JsonObject { ["code"] = code, ["message"] = message });
}
