using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the program (example/) from a clean engine state, with its files in a temporary home, and
/// drives it with the typed commands.
/// </summary>
public abstract class GameTest : IDisposable
{
	readonly TextWriter output = Console.Out;
	readonly StringWriter log = new StringWriter();
	readonly string home = Directory.CreateTempSubdirectory().FullName;

	protected GameTest ()
	{
		Environment.SetEnvironmentVariable("HOME", home);
		Console.SetOut(log);
		FinishLine.Finished = false;
		Menu.carNum = 1;
		PelderixAdSdk.MelrovikAds.AD_FullScreenHomeFlag = PelderixAdSdk.MelrovikAds.AD_DisableStartApp = PelderixAdSdk.MelrovikAds.NativeLocalFlag = false;
		FuLLInster_ImageSaver.instance.is_firstAvailable = Elnovexlocal.fourthcheck = false;
		Program.Start();
	}

	public void Dispose ()
	{
		Console.SetOut(output);
		Directory.Delete(home, true);
	}

	/// <summary>The next start of the program, with what the last one saved.</summary>
	protected void Restart () { Program.Start(); }

	protected void Run (params string[] lines)
	{
		foreach (string line in lines)
			Program.Execute(line);
	}

	/// <summary>From the menu: chooses the car and the level, waits through the loading screen and closes the mission dialog.</summary>
	protected void Play (int car = 1, int level = 1)
	{
		for (int i = 1; i < car; i++)
			Run("click Menu BtnRight");
		Run("click Menu BtnStart", "click Menu BtnLevel " + level, "wait 10.2");
		Assert.True(Shown("MissionDialog"));
		Run("click GameManager BtnOk");
	}

	protected string[] Log { get { return log.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries); } }

	protected int Logged (string line) { return Log.Count(l => l == line); }

	protected static bool Shown (string name) { return GameObject.Find(name) != null; }

	protected static T Find<T> () where T : UnityEngine.Object { return UnityEngine.Object.FindObjectOfType<T>(); }
}
