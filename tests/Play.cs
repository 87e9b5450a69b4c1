using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts a scene of example's Scenes on clean PlayerPrefs and runs typed commands, keeping what is printed.</summary>
public static class Play
{
	public static readonly List<string> Printed = new List<string>();

	public static void Scene (string name)
	{
		PlayerPrefs.DeleteAll();
		Printed.Clear();
		Engine.Print = Printed.Add;
		Assert.True(Scenes.Start(name));
	}

	public static void Run (params string[] commands)
	{
		foreach (string c in commands) Assert.Null(Host.Run(c));
	}
}
