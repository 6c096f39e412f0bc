using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A fresh player for each test: no objects, no scenes, an empty save folder.</summary>
public abstract class Play : IDisposable
{
	protected readonly string saveFolder = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));

	protected Play()
	{
		Engine.Reset();
		Application.persistentDataPath = saveFolder;
	}

	public void Dispose()
	{
		Assert.Equal(0, Engine.Exceptions);
		Engine.Reset();
		if (Directory.Exists(saveFolder))
		{
			Directory.Delete(saveFolder, true);
		}
	}

	/// <summary>Starts a one-scene game whose builder is given.</summary>
	protected static void StartScene(Action builder)
	{
		Engine.RegisterScene("Test", builder);
		Engine.LoadScene(0);
	}
}
