/*
 * Tests gameplay behaviours by running frames of fixed game time, 0.1 s unless given, and checking
 * positions, enabled flags, played clips and on-screen text. The frame counts set time windows. In
 * the gem test, for example, checks fall at 0.3 s, 0.7 s and 2.2 s after pickup, so the flight,
 * the fade, the removal and the 2 s respawn each land in a known window.
 */
using System.Diagnostics;
using UnityEngine;
using Xunit;

public class Play : Scene
{
	[Fact]
	public void GemIsPickedUpAndRespawns()
	{
		var camera = new GameObject("Camera").AddComponent<Camera>();
		camera.transform.position = new Vector3(0, 1, -10);
		var main = new GameObject("MainLogic").AddComponent<MainLogic>();
		GameObject prefab = Engine.Prefab("gotMe");
		prefab.AddComponent<GemaCatch>();
		new GameObject("gema").transform.parent = prefab.transform;
		prefab.transform.Find("gema").gameObject.AddComponent<MeshRenderer>().material = new Material { color = new Color(1, 1, 1, 1) };
		var gem = new GameObject("Gem");
		new GameObject("Root").transform.parent = gem.transform;
		var trigger = gem.AddComponent<Collider>();
		var gema = gem.AddComponent<Gema>();
		gema.gotMePrefab = prefab.transform;
		gema.sound = new AudioClip();
		gema.respawnTime = 2;
		var player = new GameObject("Player");
		player.transform.position = new Vector3(1, 0, 2);
		Frames(1);

		// The player's collider entering the trigger picks the gem up at once; the checks below
		// run with no frame in between.
		gem.SendMessage("OnTriggerEnter", player.AddComponent<Collider>(), SendMessageOptions.RequireReceiver);
		GameObject spawned = GameObject.Find("gotMe(Clone)");
		// The effect spawns 0.6 above the player's position of (1, 0, 2), and its sound plays at
		// the camera, not at the gem.
		Assert.Equal(new Vector3(1, 0.6f, 2), spawned.transform.position);
		GameObject shot = GameObject.Find("One shot audio");
		Assert.Equal(camera.transform.position, shot.transform.position);
		Assert.Same(gema.sound, shot.GetComponent<AudioSource>().played.Single());
		Assert.Equal(1, main.gems);
		Assert.False(trigger.enabled);
		Assert.False(gem.transform.Find("Root").gameObject.activeSelf);

		// This is the top-left screen corner, 10 units past the near plane, which the effect is
		// checked to fly towards.
		Vector3 corner = camera.ScreenToWorldPoint(new Vector3(0, camera.pixelHeight, camera.nearClipPlane + 10));
		float away = Vector3.Distance(spawned.transform.position, corner);
		Frames(3);
		// After three frames, 0.3 s, the effect must have covered more than half the distance
		// while its alpha drops.
		Assert.True(Vector3.Distance(spawned.transform.position, corner) < away / 2);
		Assert.True(spawned.transform.Find("gema").renderer.material.color.a < 1);
		Frames(4);
		// By 0.7 s the effect is destroyed, while the gem is still switched off.
		Assert.False(GameObject.Find("gotMe(Clone)"));
		Assert.False(trigger.enabled);
		// After 15 more frames, 2.2 s since pickup, the 2 s respawn has passed, so the trigger and
		// Root are back.
		Frames(15);
		Assert.True(trigger.enabled);
		Assert.True(gem.transform.Find("Root").gameObject.activeSelf);
	}

	[Fact]
	public void FootstepsPlayWhileGroundedAndMoving()
	{
		var footsteps = new GameObject("Walker").AddComponent<Footsteps>();
		var controller = footsteps.GetComponent<CharacterController>();
		footsteps.audioSource = footsteps.gameObject.AddComponent<AudioSource>();
		footsteps.footstep = new AudioClip();
		controller.isGrounded = true;
		controller.velocity = new Vector3(1, 0, 0);
		var pitches = new List<float>();
		// 25 frames of 0.1 s, 2.5 s of walking, must give exactly three steps; a pitch is recorded
		// each time a new play appears.
		for (int i = 0; i < 25; i++)
		{
			Frames(1);
			if (footsteps.audioSource.played.Count > pitches.Count)
				pitches.Add(footsteps.audioSource.pitch);
		}
		Assert.Equal(3, pitches.Count);
		Assert.All(pitches, p => Assert.InRange(p, 0.5f, 1.5f));
		Assert.All(footsteps.audioSource.played, clip => Assert.Same(footsteps.footstep, clip));

		// Standing still for 2 s and then moving while airborne for 2 s must add no step.
		controller.velocity = new Vector3(0, 0, 0);
		Frames(20);
		controller.velocity = new Vector3(1, 0, 0);
		controller.isGrounded = false;
		Frames(20);
		Assert.Equal(3, footsteps.audioSource.played.Count);
	}

	[Fact]
	public void AnimationEventsPlayTheirSounds()
	{
		var events = new GameObject("Warrior").AddComponent<AnimationEvents>();
		events.audioSource = events.gameObject.AddComponent<AudioSource>();
		events.poof = new AudioClip();
		events.banner = new AudioClip();
		events.gameObject.SendMessage("OnSpawn", null, SendMessageOptions.RequireReceiver);
		events.gameObject.SendMessage("OnBannerAppear", null, SendMessageOptions.RequireReceiver);
		Assert.Equal(new[] { events.poof, events.banner }, events.audioSource.played);
	}

	[Fact]
	public void WarriorSuitsUp()
	{
		var warrior = new GameObject("Warrior").AddComponent<ChibiWarrior>();
		GameObject[] Parts(int count) => Enumerable.Range(0, count).Select(i => new GameObject("Part").AddComponent<SkinnedMeshRenderer>().gameObject).ToArray();
		warrior.meshRenderer = Parts(1)[0].GetComponent<SkinnedMeshRenderer>();
		warrior.materials = Enumerable.Range(0, 5).Select(i => new Material()).ToArray();
		warrior.helmets = Parts(4);
		warrior.shields = Parts(3);
		warrior.weapons = Parts(3);
		bool[] Shown(GameObject[] parts) => parts.Select(p => p.activeSelf).ToArray();

		// This fixes a mapping by name: Golden Knight takes material 3 and helmet 1, KITE takes
		// shield 2 and Axe takes weapon 1. The body, helmet, shield and weapon all share that
		// material.
		warrior.SuitUp("Golden Knight", "KITE", "Axe");
		Assert.Equal(new[] { false, true, false, false }, Shown(warrior.helmets));
		Assert.Equal(new[] { false, false, true }, Shown(warrior.shields));
		Assert.Equal(new[] { false, true, false }, Shown(warrior.weapons));
		foreach (GameObject part in new[] { warrior.meshRenderer.gameObject, warrior.helmets[1], warrior.shields[2], warrior.weapons[1] })
			Assert.Same(warrior.materials[3], part.GetComponent<SkinnedMeshRenderer>().material);

		// Pirate shows no helmet, buckler shows shield 0 and Spoon shows no weapon, so each call
		// hides the previous choice.
		warrior.SuitUp("Pirate", "buckler", "Spoon");
		Assert.Equal(new[] { false, false, false, false }, Shown(warrior.helmets));
		Assert.Equal(new[] { true, false, false }, Shown(warrior.shields));
		Assert.Equal(new[] { false, false, false }, Shown(warrior.weapons));
	}

	[Fact]
	public void CameraZoomsToPlayerEachTimeItIsEnabled()
	{
		var player = new GameObject("Player");
		player.transform.rotation = Quaternion.LookRotation(new Vector3(0, 0, -1), Vector3.up);
		var camera = new GameObject("Camera");
		camera.transform.position = new Vector3(0, 1, -8);
		camera.SetActive(false);
		var zoom = camera.AddComponent<ZoomToPlayer>();
		zoom.target = player.transform;
		camera.SetActive(true);

		void ZoomsTo(Vector3 position, Vector3 lookat)
		{
			// Runs up to 400 frames of 0.05 s, 20 s in all; the zoom must turn itself off on
			// arrival.
			for (int i = 0; i < 400 && zoom.enabled; i++)
				Frames(1, 0.05f);
			Assert.False(zoom.enabled);
			Assert.True(Vector3.Distance(position, camera.transform.position) <= 0.01f);
			Vector3 view = lookat - position;
			Assert.True(Vector3.Distance(view * (1 / view.magnitude), camera.transform.forward) < 0.001f);
		}

		// The player faces -z from the origin, so the camera ends 3 up and 2 along that facing,
		// looking at 0.3 above the player. The second target shows the same offset from (0, 0, 5).
		ZoomsTo(new Vector3(0, 3, -2), new Vector3(0, 0.3f, 0));
		player.transform.position = new Vector3(0, 0, 5);
		zoom.enabled = true;
		ZoomsTo(new Vector3(0, 3, 3), new Vector3(0, 0.3f, 5));
	}

	[Fact]
	public void FpsCounterShowsFramesOverRealTime()
	{
		var counter = new GameObject("FPS").AddComponent<FPSCounter>();
		var clock = Stopwatch.StartNew();
		Frames(1, 0.125f);
		Assert.Equal("0 fps", GUILayout.screen.Single());
		for (int i = 0; i < 4; i++)
		{
			Thread.Sleep(25);
			Frames(1, 0.125f);
		}
		// The frames carry 0.125 s of game time, which would mean 8 fps, so only a count over real
		// time passes. The bounds are at least four frames over the whole elapsed time and at most
		// four over the 100 ms of sleep.
		Assert.InRange(counter.FramesPerSec, (int)(4 / clock.Elapsed.TotalSeconds), 40);
		Assert.Equal(counter.FramesPerSec + " fps", GUILayout.screen.Single());
	}
}
