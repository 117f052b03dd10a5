/*
 * Gives each test its own temporary directory, set as UNITY_PERSISTENT_DATA_PATH, and captures
 * Console output in Log until Dispose restores the console and deletes the directory. Start loads
 * a scene and passes command strings to Host.Run. The variable and Console.Out are both
 * process-wide, which is why the assembly turns off test parallelization.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/* Each test starts a scene as the program does, on a fresh temporary persistentDataPath. */
public abstract class HostTest : IDisposable
{
	protected readonly string DataPath = Directory.CreateTempSubdirectory().FullName;
	readonly TextWriter console = Console.Out;
	protected readonly StringWriter Log = new StringWriter();

	static HostTest()
	{
		Scenes.Register();
	}

	protected HostTest()
	{
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", DataPath);
		Console.SetOut(Log);
	}

	/* A program start: no settings kept from an earlier scene. */
	protected void Start(string scene, params string[] commands)
	{
		if (Settings.control != null)
			UnityEngine.Object.Destroy(Settings.control.gameObject);
		Engine.LoadScene(scene);
		Run(commands);
	}

	protected void Run(params string[] commands)
	{
		foreach (string command in commands)
			Host.Run(command);
	}

	protected static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();
	protected static string Text(string name) => Get<UnityEngine.UI.Text>(name).text;
	/// <summary>
	/// Checks the parent's active flag, so a popup counts as shown whenever its parent object is
	/// active.
	/// </summary>
	protected static bool Shown(SettingsPopup popup) => popup.transform.parent.gameObject.activeSelf;

	public void Dispose()
	{
		Console.SetOut(console);
		Directory.Delete(DataPath, true);
	}
}
