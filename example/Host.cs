// The example host: it does the Unity player's part for the scripts in src/Assets. It builds each level's objects
// as shared/scenes.md lists them (the scene files are not in this code), steps frames, and turns typed commands
// into the player's clicks, drags and keys.
using System;
using System.Globalization;
using UnityEngine;

public static class Host
{
	// Each line: a kind, then the objects of that kind; "Name:Action" is a button's ActionDown, "Parent/Name" a child.
	static readonly string[][] Levels = {
		new[] { "script Scene3", "button Start:JeepStart Push:JeepPush NextBtn:NextLevel", "sprite Jeep FlorOil JeepPetrol",
			"sound DownSound ClickSound SoapSound OilSound CapSound GassolinSound FinalSound", "particle EndParticle",
			"animator UsedOil", "drag Cleaner", "plain JeepPul Bar OilBottle OilLayer indicator Nozel" },
		new[] { "script Scene4", "button GlassDameg:MirrorRepair JeepFrontight:HeadLight JeepBackLight:BackLight NextBtn:NextLevel Jeck Tyer AirMeter DentTool1",
			"sprite GlassDameg JeepFrontight JeepBackLight Jeep TyerF TyerB",
			"sound ShineSpark Hamer ClickMagic TyerMagic Presure DentSound FinalSound", "particle Spot Spot1 Spot2 EndParticle",
			"animator Jeck1 Jeck2", "plain indicator Hammer AirePro AireMeterNidle DentToolTop DentTool" },
		new[] { "script Scene5", "button Sand:SandPaperCall NextBtn:NextLevel Paint Rim", "sprite Jeep Glass Jeep1 Rimc1 Rimc2",
			"sound ClickSound CleanSound PaintSound TyerSound", "particle EndParticle", "drag SandSheet", "plain PaintPop RimPop" },
		new[] { "script Scene6", "button Spunch:Soapcall NextBtn:NextLevel Shawer1 Cloth1", "sprite Jeep1 Rimc1 Rimc2",
			"clear SoapMask WaterSpot/Spot1 WaterSpot/Spot2", "sound BtnSound WashSound ShawerSound ClothSound FinalSound",
			"particle SoapParticle StarParticle WaterParticle Star_Particle_1 EndParticle", "drag Soap Shawer Cloth" },
		new[] { "script Scene7", "button Replay:Replay Rate:Rate Home:Home", "rocking Rate", "sprite Jeep1 Rimc1 Rimc2",
			"sound Car_Stoped", "particle StarParticle", "plain Tyer1 Tyer2" },
	};

	static GameObject script;

	public static void Load(int level)
	{
		Console.WriteLine("level " + level + (level < 2 || level > 6 ? " (not in this code)" : " (Scene" + (level + 1) + ")"));
		if (level < 2 || level > 6) return;
		// Names are looked up before they are created. A name listed under two kinds, such as Rate
		// as a button and as rocking, ends up as one object with both components.
		foreach (string line in Levels[level - 2])
		{
			string[] words = line.Split(' ');
			foreach (string word in words[1..])
			{
				// "WaterSpot/Spot1" creates or finds Spot1 and parents it under WaterSpot.
				// "Start:JeepStart" creates Start with the action JeepStart.
				string[] path = word.Split(':')[0].Split('/');
				GameObject go = Object(path[^1]);
				if (path.Length > 1) go.transform.parent = Object(path[0]).transform;
				Add(go, words[0], word.Contains(':') ? word.Split(':')[1] : "");
			}
		}
	}

	static GameObject Object(string name)
	{
		return GameObject.Find(name) ?? new GameObject(name);
	}

	static void Add(GameObject go, string kind, string action)
	{
		switch (kind)
		{
			// The component type is looked up by the object's name in the assembly that holds
			// GameManager. Scene3's object therefore gets the Scene3 script.
			case "script": script = go; go.AddComponent(typeof(GameManager).Assembly.GetType(go.name)); break;
			case "button":
				tk2dButton button = go.AddComponent<tk2dButton>();
				button.ActionDown = action;
				// Buttons send their action to the script object of the level being built.
				button.targetObject = script;
				break;
			case "sprite": go.AddComponent<tk2dSprite>(); break;
			// "clear" sprites start fully transparent.
			case "clear": go.AddComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f); break;
			case "sound": go.AddComponent<AudioSource>(); break;
			case "particle": go.AddComponent<Renderer>(); go.AddComponent<ParticleSystem>(); break;
			case "animator": go.AddComponent<tk2dSpriteAnimator>(); break;
			case "drag": go.AddComponent<Drag>(); break;
			case "rocking": go.AddComponent<ButtonRotation>(); break;
		}
	}

	public static void Run(string command)
	{
		// Blank lines and lines starting with "#" are skipped, which allows comments in play.txt.
		string[] words = command.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith("#")) return;
		GameObject go = words.Length > 1 ? GameObject.Find(words[1]) : null;
		// Only these four commands require their second word to name an existing object. Without
		// one, they print a message and do nothing.
		bool needsObject = Array.IndexOf(new[] { "click", "drag", "send", "show" }, words[0]) >= 0;
		try
		{
			if (needsObject && go == null) Console.WriteLine("no object " + (words.Length > 1 ? words[1] : "named"));
			else if (words[0] == "load") Step(() => Application.LoadLevel(int.Parse(words[1])));
			else if (words[0] == "click")
			{
				Press(go);
				Release(go);
			}
			else if (words[0] == "drag")
			{
				// "drag Cleaner 1 -2 105" moves the mouse to (1, -2), keeps the object's z, and
				// sends OnMouseDrag on each of 105 frames. Press first puts the mouse on the
				// object, so the grab offset is zero.
				Vector3 to = new Vector3(Number(words[2]), Number(words[3]), go.transform.position.z);
				Press(go);
				Input.mousePosition = to;
				for (int i = int.Parse(words[4]); i > 0; i--) Step(() => go.SendMessage("OnMouseDrag"));
				Release(go);
			}
			else if (words[0] == "send" && words.Length > 3) go.SendMessage(words[2], int.Parse(words[3]));
			else if (words[0] == "send") go.SendMessage(words[2]);
			else if (words[0] == "key" && words[1] == "escape") Step(() => Input.held.Add(KeyCode.Escape));
			else if (words[0] == "wait") Wait(Number(words[1]));
			else if (words[0] == "show") Console.WriteLine(Show(go));
			else if (words[0] == "state") Console.WriteLine(State());
			else Console.WriteLine("unknown command: " + command);
		}
		catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException)
		{
			Console.WriteLine("usage: " + words[0] + " needs other arguments");
		}
		// Keys are held only for the frame stepped by their command.
		Input.held.Clear();
	}

	static void Step(Action action)
	{
		// The action comes before the frame, so the frame sees its effect.
		action();
		Engine.Frame();
	}

	static void Press(GameObject go)
	{
		Input.mousePosition = go.transform.position;
		Step(() => go.SendMessage("OnMouseDown"));
	}

	static void Release(GameObject go)
	{
		Step(() => go.SendMessage("OnMouseUp"));
	}

	public static void Wait(float seconds)
	{
		// Frames run until the summed deltaTime reaches the given time. The 0.001 margin stops a
		// sum that falls a rounding error short, such as fifty 0.02 steps, from adding one extra
		// frame.
		for (float t = 0f; t < seconds - 0.001f; t += Time.deltaTime) Engine.Frame();
	}

	static float Number(string text)
	{
		// Invariant culture makes "1.5" parse the same under any locale.
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	static string Show(GameObject go)
	{
		Transform t = go.transform;
		string line = go.name + " at " + t.position + " scale " + t.localScale + " z " + t.eulerAngles.z.ToString("0.#", CultureInfo.InvariantCulture);
		tk2dSprite sprite = go.GetComponent<tk2dSprite>();
		if (sprite != null) line += " sprite '" + sprite.spriteName + "' alpha " + sprite.color.a.ToString("0.###", CultureInfo.InvariantCulture);
		if (go.GetComponent<AudioSource>() != null) line += " sound " + (go.GetComponent<AudioSource>().isPlaying ? "playing" : "stopped");
		if (go.GetComponent<ParticleSystem>() != null) line += " particles " + (go.GetComponent<ParticleSystem>().isPlaying ? "playing" : "stopped");
		tk2dButton button = go.GetComponent<tk2dButton>();
		if (button != null) line += " button '" + button.ActionDown + "' " + (button.enabled ? "enabled" : "disabled");
		return line;
	}

	static string State()
	{
		GameManager g = GameManager.Instance;
		// The result combines GameManager's progress fields with the saved Level preference and
		// the loaded level index.
		return string.Format("CleanClean {0} repairCount {1} JeepChange {2} PaintCount {3} PaintNum {4} TyerNum {5} Soapcleanup {6} shawerclean {7} clothclean {8} Level {9} loaded {10}",
			g.CleanClean, g.repairCount, g.JeepChange, g.PaintCount, g.PaintNum, g.TyerNum, g.Soapcleanup, g.shawerclean, g.clothclean, PlayerPrefs.GetInt("Level"), Application.loadedLevel);
	}
}
