/*
 * Tests the game's AR behaviours, each in a scene that the Scene base empties first. Each test
 * builds objects by hand, runs frames through Engine so start-up code runs, and then checks
 * component state, material slots, enabled flags or logged text. The bundle test relies on the
 * static WWW download cache surviving Engine.Reset between loads.
 */
using UnityEngine;
using Xunit;
using Status = TrackableBehaviour.Status;

public class AR : Scene
{
	[Fact]
	public void FactoryAddsTheGamesBehaviours()
	{
		// The starter is added before Instance is read, because the checks below expect Instance
		// to add the game's own behaviour types.
		new GameObject("AR").AddComponent<ComponentFactoryStarterBehaviour>();
		IBehaviourComponentFactory factory = BehaviourComponentFactory.Instance;
		var target = new GameObject("Target");
		MonoBehaviour[] added = {
			factory.AddImageTargetBehaviour(target), factory.AddMarkerBehaviour(target), factory.AddMultiTargetBehaviour(target),
			factory.AddPropBehaviour(target), factory.AddSurfaceBehaviour(target), factory.AddWordBehaviour(target),
			factory.AddVirtualButtonBehaviour(target), factory.AddMaskOutBehaviour(target), factory.AddTurnOffBehaviour(target) };
		Assert.Equal(new[] {
			typeof(ImageTargetBehaviour), typeof(MarkerBehaviour), typeof(MultiTargetBehaviour),
			typeof(PropBehaviour), typeof(SurfaceBehaviour), typeof(WordBehaviour),
			typeof(VirtualButtonBehaviour), typeof(MaskOutBehaviour), typeof(TurnOffBehaviour) }, added.Select(b => b.GetType()));
		Assert.All(added, b => Assert.Same(target, b.gameObject));

		var camera = new GameObject("ARCamera");
		camera.AddComponent<KeepAliveBehaviour>();
		// Only KeepAliveBehaviour was added, so the Camera and the QCARBehaviour checked here must
		// come with it.
		Assert.NotNull(camera.GetComponent<Camera>());
		Assert.NotNull(camera.GetComponent<QCARBehaviour>().mAndroidUnityPlayer);
	}

	[Fact]
	public void MaskOutPutsMaskMaterialInEverySlot()
	{
		var mask = new Material();
		MeshRenderer Masked(int slots)
		{
			var renderer = new GameObject("Masked").AddComponent<MeshRenderer>();
			renderer.sharedMaterials = Enumerable.Range(0, slots).Select(i => new Material()).ToArray();
			renderer.gameObject.AddComponent<MaskOutBehaviour>().maskMaterial = mask;
			return renderer;
		}
		MeshRenderer one = Masked(1), three = Masked(3);
		// After one frame each renderer keeps its slot count, one and three, but every slot holds
		// the shared mask.
		Frames(1);
		Assert.Equal(new[] { mask }, one.sharedMaterials);
		Assert.Equal(new[] { mask, mask, mask }, three.sharedMaterials);
	}

	[Fact]
	public void TurnOffRemovesTheMesh()
	{
		var plain = new GameObject("Plain");
		plain.AddComponent<MeshRenderer>();
		plain.AddComponent<MeshFilter>();
		plain.AddComponent<TurnOffBehaviour>();
		var word = new GameObject("Word");
		word.AddComponent<MeshRenderer>();
		// Word's Text child must be removed along with its renderer; BareWord has no child, so
		// removal must cope without one.
		new GameObject("Text").transform.parent = word.transform;
		word.AddComponent<TurnOffWordBehaviour>();
		var bare = new GameObject("BareWord");
		bare.AddComponent<MeshRenderer>();
		bare.AddComponent<TurnOffWordBehaviour>();
		Frames(1);
		Assert.Null(plain.GetComponent<MeshRenderer>());
		Assert.Null(plain.GetComponent<MeshFilter>());
		Assert.Null(word.GetComponent<MeshRenderer>());
		Assert.Null(word.transform.Find("Text"));
		Assert.Null(bare.GetComponent<MeshRenderer>());
	}

	[Fact]
	public void WireframeHandlerShowsContentWhileTracked()
	{
		var target = new GameObject("Target");
		var trackable = target.AddComponent<ImageTargetBehaviour>();
		trackable.TrackableName = "stones";
		target.AddComponent<WireframeTrackableEventHandler>();
		var child = new GameObject("Child");
		child.transform.parent = target.transform;
		var hidden = new GameObject("Hidden");
		hidden.transform.parent = child.transform;
		// Hidden starts inactive, so the handler must also reach components on inactive
		// descendants.
		hidden.SetActive(false);
		Renderer[] renderers = { target.AddComponent<MeshRenderer>(), child.AddComponent<MeshRenderer>(), hidden.AddComponent<SkinnedMeshRenderer>() };
		var collider = hidden.AddComponent<Collider>();
		var wireframe = hidden.AddComponent<WireframeBehaviour>();
		Frames(1);

		// TRACKED and DETECTED show the content, while NOT_FOUND and UNKNOWN hide it.
		foreach (Status status in new[] { Status.NOT_FOUND, Status.TRACKED, Status.UNKNOWN, Status.DETECTED })
		{
			trackable.OnTrackerUpdate(status);
			bool shown = status == Status.TRACKED || status == Status.DETECTED;
			Assert.All(renderers, r => Assert.Equal(shown, r.enabled));
			Assert.Equal(shown, collider.enabled);
			Assert.Equal(shown, wireframe.enabled);
		}
		// This check fixes only the lost and found lines of the first two updates, as consecutive
		// log lines.
		Assert.Contains("Trackable stones lost\nTrackable stones found\n", log.ToString());
	}

	[Fact]
	public void BundleIsDownloadedCachedAndInstantiated()
	{
		string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".bundle");
		File.WriteAllText(file, "Cube\nSphere\n");
		void Loads(string url, string assetName, int version, string expected)
		{
			Engine.Reset();
			var loader = new GameObject("Loader").AddComponent<CachingLoadExample>();
			loader.BundleURL = url;
			loader.AssetName = assetName;
			loader.version = version;
			// Waits for either a clone or a log line, since the missing-file load only logs its
			// error.
			FramesUntil(() => GameObject.Find(expected) || log.ToString().Contains(expected));
			Assert.True(GameObject.Find(expected) || log.ToString().Contains(expected));
		}

		// An empty asset name takes the main asset, which is the first line, Cube.
		Loads(new Uri(file).AbsoluteUri, "", 1, "Cube(Clone)");
		Loads(new Uri(file).AbsoluteUri, "Sphere", 1, "Sphere(Clone)");
		File.WriteAllText(file, "Cone\n");
		// The file now says Cone, but version 1 is served from the cache with the old text, so
		// Cube appears again.
		Loads(new Uri(file).AbsoluteUri, "", 1, "Cube(Clone)");
		// Version 2 misses the cache and rereads the file.
		Loads(new Uri(file).AbsoluteUri, "", 2, "Cone(Clone)");
		Loads(new Uri(file + ".missing").AbsoluteUri, "", 1, "WWW download had an error");
		File.Delete(file);
	}
}
