/// <summary>
/// Does the engine's part for GamePlay and Extra: builds a small scene from code, calls Start, runs
/// frames at 60 a second and enters the stops named on the command line, then prints what came of it.
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		UnityEngine.MonoBehaviour script = args.Length > 0 ? Scene(args[0]) : null;
		if (script == null)
		{
			System.Console.WriteLine("usage: dotnet run --project example -- GamePlay|Extra [stop tag]...");
			return 1;
		}
		((dynamic)script).Start();
		Frames(script, 66);
		string clip = script is GamePlay ? "Take 001" : "walk";
		for (int i = 1; i < args.Length; i++)
		{
			Enter(script, args[i]);
			System.Console.WriteLine(args[i] + ": " + Prefs());
			Frames(script, 300);
			System.Console.WriteLine("after 5 s: " + Prefs());
			foreach (System.Reflection.FieldInfo field in script.GetType().GetFields())
			{
				UnityEngine.GameObject[] group = field.GetValue(script) as UnityEngine.GameObject[];
				for (int j = 0; group != null && j < group.Length; j++)
				{
					UnityEngine.Animation animation = group[j].GetComponent<UnityEngine.Animation>();
					System.Console.WriteLine("  " + field.Name + "[" + j + "] at " + group[j].transform.position + (group[j].activeSelf ? " active" : " hidden")
						+ (animation.IsPlaying(clip) ? ", plays \"" + clip + "\" at speed " + animation[clip].speed : ", not playing"));
				}
			}
		}
		return 0;
	}
	
	/// <summary>Starts a new scene holding the "tire" target at the origin and the vehicle with the named script, or returns null.</summary>
	public static UnityEngine.MonoBehaviour Scene(string script)
	{
		UnityEngine.Engine.NewScene();
		new UnityEngine.GameObject().tag = "tire";
		UnityEngine.GameObject vehicle = new UnityEngine.GameObject();
		if (script == "GamePlay")
		{
			GamePlay gamePlay = vehicle.AddComponent<GamePlay>();
			gamePlay.pack1 = Pack(1, true);
			gamePlay.pack2 = Pack(2, false);
			gamePlay.pack3 = Pack(3, true);
			gamePlay.pack4 = Pack(4, false);
			gamePlay.pack5 = Pack(5, true);
			gamePlay.pack6 = Pack(6, false);
			return gamePlay;
		}
		if (script == "Extra")
		{
			Extra extra = vehicle.AddComponent<Extra>();
			extra.passengers = new UnityEngine.GameObject[5];
			extra.drop = new UnityEngine.GameObject[5];
			for (int i = 0; i < 5; i++)
			{
				extra.passengers[i] = Figure(1f + i * 0.5f, 1f, "walk", true);
				extra.drop[i] = Figure(-1f - i * 0.5f, 0f, "walk", false);
			}
			return extra;
		}
		return null;
	}
	
	static UnityEngine.GameObject[] Pack(int number, bool active)
	{
		return new UnityEngine.GameObject[] { Figure(number * 0.5f, -1f, "Take 001", active), Figure(number * 0.5f, 1f, "Take 001", active) };
	}
	
	static UnityEngine.GameObject Figure(float x, float z, string clip, bool active)
	{
		UnityEngine.GameObject figure = new UnityEngine.GameObject();
		figure.transform.position = new UnityEngine.Vector3(x, 0f, z);
		figure.AddComponent<UnityEngine.Animation>().AddClip(new UnityEngine.AnimationClip(), clip);
		figure.SetActive(active);
		return figure;
	}
	
	/// <summary>Runs that many frames of 1/60 s: Update, then the coroutines. A passenger that stands on the target has boarded, and the level hides it.</summary>
	public static void Frames(UnityEngine.MonoBehaviour script, int frames)
	{
		UnityEngine.Time.deltaTime = 1f / 60f;
		for (int frame = 0; frame < frames; frame++)
		{
			((dynamic)script).Update();
			UnityEngine.Engine.UpdateCoroutines();
			Extra extra = script as Extra;
			if (extra != null && extra.target != null)
				foreach (UnityEngine.GameObject passenger in extra.passengers)
					if (passenger.activeSelf && passenger.transform.position.Equals(extra.target.transform.position))
						passenger.SetActive(false);
		}
	}
	
	/// <summary>The vehicle enters a stop: a collider whose object carries the tag. The routine that OnTriggerEnter returns runs as a coroutine.</summary>
	public static void Enter(UnityEngine.MonoBehaviour script, string tag)
	{
		UnityEngine.GameObject stop = new UnityEngine.GameObject();
		stop.tag = tag;
		script.StartCoroutine_Auto(((dynamic)script).OnTriggerEnter(stop.AddComponent<UnityEngine.Collider>()));
	}
	
	static string Prefs()
	{
		return "paused " + UnityEngine.PlayerPrefs.GetInt("paused") + ", Hint " + UnityEngine.PlayerPrefs.GetInt("Hint");
	}
}
