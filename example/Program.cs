// The start: does the engine host's part. It builds the game's scenes from the real classes, as the
// scenes would lay them out, and plays them from typed commands (README.md lists them).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each builder below only creates objects. The GameObject constructor registers them with Host,
/// and Host calls a builder when it takes that scene's load from its queue at the start of a frame.
/// It then runs Start on the new scripts in that same frame.
/// </summary>
public static class Program
{
	/// <summary>The build list: 3 stands in for the ad service's full-screen ad scene.</summary>
	public static readonly (string name, Action build)[] BuildList =
	{
		("Menu", BuildMenu), ("Loading", BuildLoading), ("GamePlay1", BuildGamePlay), ("FullScreenAd", () => new GameObject("FullScreenAd"))
	};

	/// <summary>
	/// Reads commands until input ends or Application.Quit clears Host.running; the running check
	/// comes first, so no line is read after a quit.
	/// </summary>
	public static void Main ()
	{
		Start();
		string line;
		while (Host.running && (line = Console.ReadLine()) != null)
			Execute(line);
	}

	/// <summary>Sets what the ad server would answer, then loads the menu in a first frame.</summary>
	public static void Start ()
	{
		// The tests expect these exact texts and ids in the cross-promotion dialog, and the Local
		// pair when NativeLocalFlag is set.
		PelderixAdSdk.AdIDs.NativeTitle = "New game";
		PelderixAdSdk.AdIDs.NativeBodyText = "Try it now:";
		PelderixAdSdk.AdIDs.NativeGameName = "Sample Racer";
		PelderixAdSdk.AdIDs.NativeURL = "com.example.racer";
		PelderixAdSdk.AdIDs.LocalNativeGameName = "Sample Trucks";
		PelderixAdSdk.AdIDs.LocalNativeURL = "com.example.trucks";
		// Host.Start only queues scene 0, so this first frame is what builds the menu and runs its
		// scripts' Start before any command is read.
		Host.Start(BuildList);
		Host.Frame(1f / 60);
	}

	public static void Execute (string line)
	{
		// Repeated spaces give no empty words, and a blank line gives none at all, which the empty
		// case ignores.
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// A failing command prints one line and the loop goes on: a missing word, a name that
		// finds no shown object, a number that does not parse, or an unknown command. Exceptions
		// inside a script are logged by Host.Safe instead.
		try
		{
			switch (w.Length == 0 ? "" : w[0])
			{
			case "":
				break;
			case "click":
				// click object method [int] calls the method on every script of the object; the
				// optional number is passed boxed as an int.
				GameObject.Find(w[1]).SendMessage(w[2], w.Length > 3 ? (object)int.Parse(w[3]) : null);
				break;
			case "wait":
				// wait seconds [fps] runs round(seconds × fps) frames of 1/fps each: wait 0.1
				// gives 6 frames at 60, and wait 60 0.33333 gives 20 frames of about 3 s.
				float fps = w.Length > 2 ? Number(w[2]) : 60;
				for (int i = (int)Math.Round(Number(w[1]) * fps); i > 0 && Host.running; i--)
					Host.Frame(1 / fps);
				break;
			case "move":
				GameObject.Find(w[1]).transform.position = new Vector3(Number(w[2]), Number(w[3]), Number(w[4]));
				break;
			case "touch":
				// touch a b sends OnTriggerEnter both ways with the other's Collider, or null when
				// it has none; objects with no handler stay silent.
				GameObject a = GameObject.Find(w[1]), b = GameObject.Find(w[2]);
				a.SendMessage("OnTriggerEnter", b.GetComponent<Collider>(), SendMessageOptions.DontRequireReceiver);
				b.SendMessage("OnTriggerEnter", a.GetComponent<Collider>(), SendMessageOptions.DontRequireReceiver);
				break;
			case "volume":
				Menu menu = UnityEngine.Object.FindObjectOfType<Menu>();
				menu.SoundManger.volume = Number(w[1]);
				menu.BtnSoundBar();
				break;
			case "answer":
				// The button name is matched without regard to case, so ok and cancel both work.
				if (!AndroidDialog.Answer(Enum.Parse<MessageState>(w[1], true)))
					Console.WriteLine("No dialog is open.");
				break;
			case "show":
				Console.WriteLine(string.Join(", ", Host.Shown.Select(go => go.name)));
				break;
			default:
				throw new ArgumentException();
			}
		}
		catch (Exception)
		{
			Console.WriteLine("Cannot carry out: " + line);
		}
	}

	static float Number (string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

	/// <summary>
	/// The object is hidden before any script is added, so hiding it calls nothing; scripts added
	/// later to a hidden object get Awake but no OnEnable.
	/// </summary>
	static GameObject Make (string name, bool shown = true, string tag = "Untagged")
	{
		GameObject go = new GameObject(name);
		go.tag = tag;
		go.SetActive(shown);
		return go;
	}

	static GameObject[] MakeAll (string name, int count, bool shown)
	{
		// Names are numbered from 1, so three cars are Car1 to Car3.
		return Enumerable.Range(1, count).Select(i => Make(name + i, shown)).ToArray();
	}

	/// <summary>
	/// Each script's Awake runs inside AddComponent, before the fields below are set; Start runs
	/// later in the loading frame, once all of them are.
	/// </summary>
	static void BuildMenu ()
	{
		GameObject sound = Make("SoundManager");
		sound.AddComponent<AudioSource>();
		sound.AddComponent<SoundMng>().BtnSound = new AudioClip { name = "BtnSound" };
		Make("FPSReader").AddComponent<FPSReader>();
		Menu menu = Make("Menu").AddComponent<Menu>();
		menu.MainButtons = Make("MainButtons");
		menu.MenuObj = Make("MenuObj");
		menu.StartObj = Make("StartObj");
		menu.EnvObj = Make("EnvObj");
		menu.ExitDialog = Make("ExitDialog", false);
		menu.PrivacyPolicy = Make("PrivacyPolicy", false);
		menu.LockObj = Make("LockObj", false);
		menu.LevelSelection = Make("LevelSelection", false);
		menu.SoundOn = Make("SoundOn");
		menu.SoundOff = Make("SoundOff");
		menu.Modes = Make("Modes");
		menu.SettingDialog = Make("SettingDialog", false);
		menu.Cars = MakeAll("MenuCar", 3, true);
		menu.LevelLocks = MakeAll("LevelLock", 10, true);
		// Ctrl[0] is tilting, Ctrl[1] buttons and Ctrl[2] the steering wheel, as the buttons press them.
		string[] modes = { "Tilting", "Buttons", "Steering" };
		menu.Ctrl = modes.Select(m => Make("Ctrl" + m).AddComponent<Image>()).ToArray();
		menu.CtrlPressed = modes.Select(m => new Sprite { name = m + "Pressed" }).ToArray();
		menu.CtrlNormal = modes.Select(m => new Sprite { name = m + "Normal" }).ToArray();
		menu.Steering = Make("Steering").AddComponent<Slider>();
		privacypolicy policy = Make("privacypolicy").AddComponent<privacypolicy>();
		policy.scrollview = Make("ScrollView", false);
		policy.crossbt = Make("CrossButton", false);
		policy.privacyButton = Make("PrivacyButton");
		Make("PopupView").AddComponent<PopupView>();
		Elnovexlocal ads = Make("Elnovexlocal").AddComponent<Elnovexlocal>();
		ads.NativePopup = Make("NativePopup");
		ads.panelhomead = Make("panelhomead");
	}

	static void BuildLoading ()
	{
		Make("Loading").AddComponent<LoadingScript>();
	}

	static void BuildGamePlay ()
	{
		GameManager game = Make("GameManager").AddComponent<GameManager>();
		game.Car = MakeAll("Car", 3, true);
		foreach (GameObject car in game.Car)
		{
			// The Player tag is what FinishLine checks before setting Finished.
			car.tag = "Player";
			car.AddComponent<Rigidbody>();
			car.AddComponent<Collider>();
			car.AddComponent<RCC_CarControllerV3>();
		}
		game.Levels = MakeAll("Level", 10, true);
		game.PauseDialog = Make("PauseDialog", false);
		game.GamePlay = Make("GamePlay", false);
		game.ControlDialog = Make("ControlDialog");
		game.GODialog = Make("GODialog", false);
		game.LCDialog = Make("LCDialog", false);
		game.MissionDialog = Make("MissionDialog");
		game.Neon = Make("Neon", false);
		game.Fire = MakeAll("Fire", 3, false);
		game.Flares = MakeAll("Flare", 2, false);
		game.FireWorks = new AudioClip { name = "FireWorks" };
		game.CarBlast = new AudioClip { name = "CarBlast" };
		GameObject ai = Make("AI", true, "AI");
		ai.AddComponent<Rigidbody>();
		ai.transform.position = new Vector3(0, 0, 4);
		Make("Rope1").AddComponent<BreakPoint>().TargetDist = 6;
		Make("Rope2").AddComponent<BreakPoint>().TargetDist = 10;
		GameObject camera = Make("MainCamera", true, "MainCamera");
		camera.AddComponent<RCC_Camera>();
		// The orbit camera starts disabled; the game-over test expects it enabled and RCC_Camera
		// disabled.
		camera.AddComponent<RCC_CameraOrbit>().enabled = false;
		camera.AddComponent<AudioListener>();
		GameObject finish = Make("Finish", true, "Finish");
		finish.AddComponent<Collider>();
		finish.AddComponent<FinishLine>();
		GameObject train = Make("Train");
		train.AddComponent<Animator>();
		GameObject front = Make("TrainFront");
		// Touching TrainFront to Finish gives FinishLine an untagged collider, so Finished stays
		// false.
		front.transform.parent = train.transform;
		front.AddComponent<Collider>();
		front.AddComponent<Trigger>();
	}
}
