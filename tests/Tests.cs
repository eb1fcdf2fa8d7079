// The engine's state is static (PlayerPrefs, Time, the scene), so the tests run one at a time, and
// each starts a fresh scene through the start's Program.Scene.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public class GamePlayTests
{
	/// <summary>
	/// Each axis is rounded to 4 decimal places before comparing, so float drift from many small
	/// moves does not fail a test.
	/// </summary>
	internal static void AssertNear(UnityEngine.Vector3 expected, UnityEngine.Vector3 actual)
	{
		Xunit.Assert.Equal(expected.x, actual.x, 4);
		Xunit.Assert.Equal(expected.y, actual.y, 4);
		Xunit.Assert.Equal(expected.z, actual.z, 4);
	}
	
	/// <summary>A fresh scene with the script started and its target found.</summary>
	internal static T Started<T>() where T : UnityEngine.MonoBehaviour
	{
		// Scene picks the vehicle by the type's name, so T must be GamePlay or Extra.
		T script = (T)Program.Scene(typeof(T).Name);
		((dynamic)script).Start();
		// 66 frames is 1.1 s, past the 60 frames after which the target is found.
		Program.Frames(script, 66);
		return script;
	}
	
	static void AssertPlaysAtTripleSpeed(UnityEngine.GameObject pack)
	{
		Xunit.Assert.True(pack.GetComponent<UnityEngine.Animation>().IsPlaying("Take 001"));
		// The stub's AnimationState starts at speed 1, so a speed of 3 here comes from the script.
		Xunit.Assert.Equal(3f, pack.transform.animation["Take 001"].speed);
	}
	
	[Xunit.Fact]
	public void StartFindsTheTargetAfterOneSecond()
	{
		GamePlay gamePlay = (GamePlay)Program.Scene("GamePlay");
		gamePlay.Start();
		// 59 frames of 1/60 s keep the target null; the 60th brings the total to one second.
		Program.Frames(gamePlay, 59);
		Xunit.Assert.Null(gamePlay.target);
		Program.Frames(gamePlay, 1);
		Xunit.Assert.Same(UnityEngine.GameObject.FindWithTag("tire"), gamePlay.target);
	}
	
	[Xunit.Fact]
	public void LoadingStopPullsItsPackOntoTheTargetWhilePaused()
	{
		GamePlay gamePlay = Started<GamePlay>();
		UnityEngine.Vector3 pack3 = gamePlay.pack3[0].transform.position;
		Program.Enter(gamePlay, "stop1");
		Xunit.Assert.Equal(1, UnityEngine.PlayerPrefs.GetInt("paused"));
		foreach (UnityEngine.GameObject pack in gamePlay.pack1)
			AssertPlaysAtTripleSpeed(pack);
		Program.Frames(gamePlay, 60);
		// pack1[0] starts at (0.5, 0, -1), √1.25 ≈ 1.118 from the target at the origin, and after
		// one second it is 1 unit closer: 0.5 × (1 − 0.894) ≈ 0.053 on x and about -0.106 on z.
		AssertNear(new UnityEngine.Vector3(0.5f, 0f, -1f) * (1f - 1f / (float)System.Math.Sqrt(1.25)), gamePlay.pack1[0].transform.position);
		Program.Frames(gamePlay, 179);
		Xunit.Assert.Equal(1, UnityEngine.PlayerPrefs.GetInt("paused"));
		// The 240th frame after entering (60 + 179 + 1, four seconds) is the one that clears
		// "paused".
		Program.Frames(gamePlay, 1);
		Xunit.Assert.Equal(0, UnityEngine.PlayerPrefs.GetInt("paused"));
		foreach (UnityEngine.GameObject pack in gamePlay.pack1)
			Xunit.Assert.Equal(gamePlay.target.transform.position, pack.transform.position);
		// Only the stop's own pack moves.
		Xunit.Assert.Equal(pack3, gamePlay.pack3[0].transform.position);
		Xunit.Assert.False(gamePlay.pack2[0].activeSelf);
	}
	
	[Xunit.Fact]
	public void UnloadingStopShowsItsPackAndSendsItForward()
	{
		GamePlay gamePlay = Started<GamePlay>();
		Program.Enter(gamePlay, "stop2");
		foreach (UnityEngine.GameObject pack in gamePlay.pack2)
		{
			Xunit.Assert.True(pack.activeSelf);
			AssertPlaysAtTripleSpeed(pack);
		}
		Program.Frames(gamePlay, 60);
		// pack2 starts at z -1 and 1 and moves 1 unit along world z in one second.
		AssertNear(new UnityEngine.Vector3(1f, 0f, 0f), gamePlay.pack2[0].transform.position);
		AssertNear(new UnityEngine.Vector3(1f, 0f, 2f), gamePlay.pack2[1].transform.position);
	}
	
	[Xunit.Fact]
	public void PackWithoutItsClipMakesTheStopThrow()
	{
		GamePlay gamePlay = Started<GamePlay>();
		// This Animation has no clips, so the stub's indexer returns null for "Take 001"; the test
		// expects entering stop3 to throw.
		gamePlay.pack3[1] = new UnityEngine.GameObject();
		gamePlay.pack3[1].AddComponent<UnityEngine.Animation>();
		Xunit.Assert.Throws<System.NullReferenceException>(() => Program.Enter(gamePlay, "stop3"));
	}
}

public class ExtraTests
{
	[Xunit.Fact]
	public void StartClearsTheHintAndFindsTheTarget()
	{
		// Hint is set first so that the 0 read after Start shows Start reset it.
		UnityEngine.PlayerPrefs.SetInt("Hint", 1);
		Extra extra = (Extra)Program.Scene("Extra");
		extra.Start();
		Xunit.Assert.Equal(0, UnityEngine.PlayerPrefs.GetInt("Hint"));
		Program.Frames(extra, 60);
		Xunit.Assert.Same(UnityEngine.GameObject.FindWithTag("tire"), extra.target);
	}
	
	[Xunit.Fact]
	public void PickupStopsBringTheirPassengersOntoTheTarget()
	{
		Extra extra = GamePlayTests.Started<Extra>();
		Program.Enter(extra, "stop");
		Xunit.Assert.True(extra.passengers[0].GetComponent<UnityEngine.Animation>().IsPlaying("walk"));
		Program.Enter(extra, "stop6");
		Program.Frames(extra, 300);
		// Program.Frames hides a passenger once it reaches the target but leaves its position
		// there, so the equality still holds for boarded passengers.
		foreach (int i in new int[] { 0, 2, 3 })
			Xunit.Assert.Equal(extra.target.transform.position, extra.passengers[i].transform.position);
		Xunit.Assert.NotEqual(extra.target.transform.position, extra.passengers[1].transform.position);
	}
	
	[Xunit.Fact]
	public void DropOffStopShowsTheFigureOnlyWhenThePassengerIsAboard()
	{
		Extra extra = GamePlayTests.Started<Extra>();
		// Hiding passenger 0 is what Program.Frames does on boarding, so it counts as aboard.
		extra.passengers[0].SetActive(false);
		Program.Enter(extra, "stop1");
		Xunit.Assert.True(extra.drop[0].GetComponent<UnityEngine.Animation>().IsPlaying("walk"));
		Program.Frames(extra, 30);
		Xunit.Assert.Equal(0, UnityEngine.PlayerPrefs.GetInt("paused"));
		// drop[0] starts at (-1, 0, 0) and is expected 0.5 along z after 30 frames.
		GamePlayTests.AssertNear(new UnityEngine.Vector3(-1f, 0f, 0.5f), extra.drop[0].transform.position);
		Program.Enter(extra, "stop3");
		// Passenger 2 is still active here, and the test expects stop3 to raise Hint and leave
		// drop[1] hidden.
		Xunit.Assert.Equal(1, UnityEngine.PlayerPrefs.GetInt("Hint"));
		Xunit.Assert.False(extra.drop[1].activeSelf);
	}
}
