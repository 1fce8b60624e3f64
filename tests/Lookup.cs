using UnityEngine;
using Xunit;

public class Lookup : Scene
{
	[Fact]
	public void PanelGet()
	{
		var main = new GameObject("MainLogic").AddComponent<MainLogic>();
		new GameObject("Debugger").AddComponent<Debugger>().main = main;
		VelvetorHelper.apiBaseUrl = "http://127.0.0.1:9/v0_9";
		GUILayout.pressed = "Get";
		FramesUntil(() => log.ToString().Contains("CONNECTION_ERROR"));
		Assert.Equal("CHECKINGDATA\nCONNECTION_ERROR\nError 3: Connection\n", log.ToString());
	}
}
