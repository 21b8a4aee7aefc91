using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Each test plays a fresh session of the game through the host, with its own saved data
/// in a temporary folder, and reads what the game logged.</summary>
public abstract class GameTest : IDisposable
{
	readonly StringWriter log = new StringWriter ();
	readonly TextWriter console = Console.Out;
	protected readonly string dataPath = Path.Combine (Path.GetTempPath (), "game-test-" + Guid.NewGuid ().ToString ("N"));
	protected Session session;

	protected GameTest ()
	{
		Console.SetOut (log);
		Application.persistentDataPath = dataPath;
	}

	/// <summary>Starts the game as the host does: the first scene loads.</summary>
	protected void Launch ()
	{
		session = new Session (log);
		session.Start ();
	}

	protected void Run (params string[] commands) { foreach (string c in commands) session.Execute (c); }

	protected string Log { get { return log.ToString (); } }

	public void Dispose ()
	{
		Console.SetOut (console);
		if (Directory.Exists (dataPath)) Directory.Delete (dataPath, true);
	}
}
