/*
 * Tests toy lookups by code against a local ToyWebApi. Its base URL goes into
 * VelvetorHelper.apiBaseUrl before MainLogic is created. The tests drive the Debugger panel, a
 * VelvetorDataRequester and MainLogic's text entry point, and they call VelvetorHelper directly
 * for attributes. Dispose releases the API before the base restores the console.
 */
using System.Net;
using System.Net.Sockets;
using System.Text.Json;
using UnityEngine;
using Xunit;

public class Lookup : Scene
{
	const string Code = "NCgABKHVlJm5vcGtypvxmRuecUhpeHJ81dNcHQ";
	readonly ToyWebApi api = new ToyWebApi();
	readonly MainLogic main;

	public Lookup()
	{
		VelvetorHelper.apiBaseUrl = api.BaseUrl;
		main = new GameObject("MainLogic").AddComponent<MainLogic>();
	}

	public override void Dispose()
	{
		api.Dispose();
		base.Dispose();
	}

	[Fact]
	public void PanelGetSavesTheToy()
	{
		new GameObject("Debugger").AddComponent<Debugger>().main = main;
		// The input is a full URL with an upper-case scheme and host; the logged data shows that
		// the code at its end is what gets looked up.
		GUILayout.typed = "HTTPS://scan.codes.example/" + Code;
		GUILayout.pressed = "Get";
		FramesUntil(() => log.ToString().Contains("DATARECEIVED"));
		Assert.Contains("CHECKINGSESSION\nCHECKINGDATA\nDATARECEIVED:Bjorn|" + Code + "|1001\n", log.ToString());
		var prefs = JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.json")));
		// The saved entry is keyed by the code and holds a JSON array of strings that starts with
		// the code.
		Assert.Equal(new[] { Code, "Bjorn", "12", "3", "250", "1001" }, JsonSerializer.Deserialize<string[]>(prefs[Code]));
	}

	[Fact]
	public void RequesterReportsEachFailure()
	{
		// A requester whose frames run before its code is set waits for the code.
		var waiting = new GameObject("Requester").AddComponent<VelvetorDataRequester>();
		waiting.SetListener(main.gameObject);
		Frames(2);
		waiting.SetVelvetorCode(Code);
		FramesUntil(() => log.ToString().Contains("DATARECEIVED"));
		Assert.DoesNotContain("Error", log.ToString());

		main.NFC_textReceived("UNKNOWN");
		FramesUntil(() => log.ToString().Contains("Error 1"));
		Assert.Contains("VELVETOR_NOT_FOUND\n", log.ToString());

		var silent = new TcpListener(IPAddress.Loopback, 0);
		silent.Start();
		// The listener never answers, so the request gets no reply. Four frames of 4 s each, 16 s
		// of game time, must pass its timeout.
		VelvetorHelper.apiBaseUrl = "http://127.0.0.1:" + ((IPEndPoint)silent.LocalEndpoint).Port + "/v0_9";
		main.NFC_textReceived(Code);
		Frames(4, 4f);
		Assert.Contains("TIMEOUT!\n", log.ToString());

		// Once the listener is stopped, the port refuses connections, which is reported as error
		// 3.
		silent.Stop();
		main.NFC_textReceived(Code);
		FramesUntil(() => log.ToString().Contains("Error 3"));
		Assert.Contains("CONNECTION_ERROR\n", log.ToString());
	}

	[Fact]
	public void AttributesAreReadAndUpdated()
	{
		Dictionary<string, string> Read()
		{
			HTTP.Request request = VelvetorHelper.GetVelvetorAttributes(Code, new List<string> { "crystals", "level" });
			// SpinUntil gives up after 5000 ms without throwing, and the response is read either
			// way.
			SpinWait.SpinUntil(() => request.isDone, 5000);
			return VelvetorHelper.ProcessVelvetorAttributes(request.response.Text);
		}

		Assert.Equal(new Dictionary<string, string> { ["crystals"] = "12", ["level"] = "3" }, Read());
		HTTP.Request update = VelvetorHelper.UpdateVelvetorData(Code, new Dictionary<string, string> { ["crystals"] = "20" });
		SpinWait.SpinUntil(() => update.isDone, 5000);
		Assert.Equal(200, update.response.status);
		Assert.Equal("20", Read()["crystals"]);
	}
}
