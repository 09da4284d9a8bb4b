using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a cleared scene, empty PlayerPrefs and timeScale 1, with the player's log captured.
public abstract class EngineTest
{
	protected readonly StringWriter Log = new StringWriter();

	protected EngineTest()
	{
		EngineLoop.Clear();
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1f;
		Console.SetError(Log);
	}
}
