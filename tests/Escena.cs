/*
 * Base for scene tests that gives each test its own temporary save folder, passed as --data to
 * every scene start and deleted with its contents on Dispose. It silences Host output and looks
 * objects up by name through Host.objects. Tests run one at a time because static state such as
 * Host.printed and InputManager.globalData is shared.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the example's scenes with a save folder of the test's own, and runs the example's commands.
public abstract class Escena : IDisposable
{
	protected readonly string datos = Directory.CreateTempSubdirectory().FullName;

	protected Escena() => Host.output = _ => { };

	protected void Start(params string[] args) => Example.Start(args.Concat(new[] { "--data", datos }).ToArray());

	protected static void Run(params string[] commands)
	{
		foreach (string c in commands) Example.Run(c);
	}

	/// <summary>
	/// First throws when no object has the name, so a missing object fails the test instead of
	/// returning null.
	/// </summary>
	protected static GameObject O(string name) => Host.objects.First(o => o.name == name);

	protected static T C<T>(string name) where T : Component => O(name).GetComponent<T>();

	protected static bool Printed(string line) => Host.printed.Contains(line);

	public void Dispose() => Directory.Delete(datos, true);
}
