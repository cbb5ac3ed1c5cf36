using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a reset engine and fails where a script threw inside the player loop.
public abstract class GameTest : IDisposable
{
	protected GameTest() { EngineHost.Reset(); }

	public void Dispose()
	{
		Assert.DoesNotContain(EngineHost.Log, l => l.StartsWith("Error: Exception"));
		EngineHost.Reset();
	}

	// A component on a new object, its unset references given placeholders before it wakes.
	protected static T Make<T>(Transform parent = null) where T : Component
	{
		GameObject go = new GameObject(typeof(T).Name);
		go.SetActive(false);
		go.transform.parent = parent;
		T c = EngineHost.Fill(go.AddComponent<T>());
		go.SetActive(true);
		return c;
	}

	protected static bool Logged(string text) { return EngineHost.Log.Exists(l => l.Contains(text)); }
}
