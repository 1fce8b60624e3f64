using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty scene, with what Debug.Log writes kept in log.
public abstract class Scene : IDisposable
{
	protected readonly StringWriter log = new StringWriter();
	readonly TextWriter console = Console.Out;

	protected Scene()
	{
		Engine.Reset();
		Console.SetOut(log);
	}

	public virtual void Dispose() => Console.SetOut(console);

	protected static void Frames(int count, float deltaTime = 0.1f)
	{
		for (int i = 0; i < count; i++)
			Engine.Frame(deltaTime);
	}

	// Runs frames in real time until done holds, for what waits on another thread.
	protected static void FramesUntil(Func<bool> done)
	{
		for (int i = 0; i < 500 && !done(); i++)
		{
			Engine.Frame(0.02f);
			Thread.Sleep(10);
		}
	}
}
