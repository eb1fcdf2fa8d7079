/// <summary>
/// Drives a stop-by-stop passenger sequence for the object it sits on. Triggers tagged stop, stop2,
/// stop4, stop6 and stop8 start passengers walking toward a target. Triggers tagged stop1, stop3,
/// stop5, stop7 and stop9 release the matching drop objects, which walk away forward.
/// OnTriggerEnter only sets boolean flags and starts animations, while Update reads those flags
/// every frame and does the movement. Each stop writes 1 to the PlayerPrefs key paused and writes 0
/// half a second later. The target is looked up by tag one second after Start.
/// </summary>
[System.Serializable]
public class Extra : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Each isEnter flag pairs with the passengers entry of the same index, and isEnter3 also moves
	/// index 2. Each isExit flag pairs with the drop entry of the same index. OnTriggerEnter sets
	/// these flags and nothing in this class clears them.
	/// </summary>
	public bool isEnter, isExit;
	public bool isEnter1, isExit1;
	public bool isEnter2, isExit2;
	public bool isEnter3, isExit3;
	public bool isEnter4, isExit4;
	/// <summary>
	/// passengers and drop must each hold at least five non-null entries, since indices 0 to 4 are
	/// used directly.
	/// </summary>
	public UnityEngine.GameObject[] passengers;
	public UnityEngine.GameObject[] drop;
	/// <summary>
	/// Stays null until TargetDelay assigns it, about one second after Start.
	/// </summary>
	public UnityEngine.GameObject target;
	
	public virtual void Start()
	{
		StartCoroutine_Auto(TargetDelay());
		// Clears Hint when this component starts, so a value of 1 reflects only an exit stop
		// reached since then.
		UnityEngine.PlayerPrefs.SetInt("Hint",0);
	}
	
	public virtual void Update()
	{
		// MoveTowards with a step of 1 * deltaTime moves a passenger at one unit per second and
		// stops exactly on the target without overshooting. At 60 frames per second each step is
		// about 0.017 units, so a passenger 3 units away arrives in about 3 seconds.
		if (isEnter)
			passengers[0].transform.position = UnityEngine.Vector3.MoveTowards(passengers[0].transform.position,target.transform.position,(1 * UnityEngine.Time.deltaTime));
		if (isEnter1)
			passengers[1].transform.position = UnityEngine.Vector3.MoveTowards(passengers[1].transform.position,target.transform.position,(1 * UnityEngine.Time.deltaTime));
		if (isEnter2)
			passengers[2].transform.position = UnityEngine.Vector3.MoveTowards(passengers[2].transform.position,target.transform.position,(1 * UnityEngine.Time.deltaTime));
		if (isEnter3)
		{
			passengers[2].transform.position = UnityEngine.Vector3.MoveTowards(passengers[2].transform.position,target.transform.position,(1 * UnityEngine.Time.deltaTime));
			passengers[3].transform.position = UnityEngine.Vector3.MoveTowards(passengers[3].transform.position,target.transform.position,(1 * UnityEngine.Time.deltaTime));
		}
		if (isEnter4)
			passengers[4].transform.position = UnityEngine.Vector3.MoveTowards(passengers[4].transform.position,target.transform.position,(1 * UnityEngine.Time.deltaTime));
		// Translate works along the drop object's own forward axis, so it walks one unit per
		// second in whatever direction it faces, with no end point.
		if (isExit)
			drop[0].transform.Translate((UnityEngine.Vector3.forward * UnityEngine.Time.deltaTime));
		if (isExit1)
			drop[1].transform.Translate((UnityEngine.Vector3.forward * UnityEngine.Time.deltaTime));
		if (isExit2)
			drop[2].transform.Translate((UnityEngine.Vector3.forward * UnityEngine.Time.deltaTime));
		if (isExit3)
			drop[3].transform.Translate((UnityEngine.Vector3.forward * UnityEngine.Time.deltaTime));
		if (isExit4)
			drop[4].transform.Translate((UnityEngine.Vector3.forward * UnityEngine.Time.deltaTime));
	}
	
	/// <summary>
	/// Unity runs an OnTriggerEnter that returns IEnumerator as a coroutine, so each yield delays
	/// only the reset of paused, not the frame. A collider has one tag, so at most one branch acts
	/// per contact.
	/// </summary>
	public virtual System.Collections.IEnumerator OnTriggerEnter(UnityEngine.Collider collide)
	{
		if (collide.gameObject.tag == "stop")
		{
			isEnter = true;
			// paused is held at 1 for 0.5 seconds while the walk starts, then set back to 0.
			UnityEngine.PlayerPrefs.SetInt("paused",1);
			passengers[0].GetComponent<UnityEngine.Animation>().Play("walk");
			yield return new UnityEngine.WaitForSeconds(0.5f);
			UnityEngine.PlayerPrefs.SetInt("paused",0);
		}
		if (collide.gameObject.tag == "stop2")
		{
			isEnter1 = true;
			UnityEngine.PlayerPrefs.SetInt("paused",1);
			passengers[1].GetComponent<UnityEngine.Animation>().Play("walk");
			yield return new UnityEngine.WaitForSeconds(0.5f);
			UnityEngine.PlayerPrefs.SetInt("paused",0);
		}
		if (collide.gameObject.tag == "stop4")
		{
			isEnter2 = true;
			UnityEngine.PlayerPrefs.SetInt("paused",1);
			passengers[2].GetComponent<UnityEngine.Animation>().Play("walk");
			yield return new UnityEngine.WaitForSeconds(0.5f);
			UnityEngine.PlayerPrefs.SetInt("paused",0);
		}
		// This stop starts two passengers, indices 2 and 3, at once.
		if (collide.gameObject.tag == "stop6")
		{
			isEnter3 = true;
			UnityEngine.PlayerPrefs.SetInt("paused",1);
			passengers[2].GetComponent<UnityEngine.Animation>().Play("walk");
			passengers[3].GetComponent<UnityEngine.Animation>().Play("walk");
			yield return new UnityEngine.WaitForSeconds(0.5f);
			UnityEngine.PlayerPrefs.SetInt("paused",0);
		}
		if (collide.gameObject.tag == "stop8")
		{
			isEnter4 = true;
			UnityEngine.PlayerPrefs.SetInt("paused",1);
			passengers[4].GetComponent<UnityEngine.Animation>().Play("walk");
			yield return new UnityEngine.WaitForSeconds(0.5f);
			UnityEngine.PlayerPrefs.SetInt("paused",0);
		}
		if (collide.gameObject.tag == "stop1")
		{
			isExit = true;
			UnityEngine.PlayerPrefs.SetInt("paused",1);
			// The drop for an exit stop appears only once its passenger has been deactivated. If
			// the passenger is still active, Hint is set to 1 instead, and isExit is set either
			// way.
			if (!passengers[0].activeSelf)
			{
				drop[0].SetActive(true);
				drop[0].GetComponent<UnityEngine.Animation>().Play("walk");
			}
			else
			{
				UnityEngine.PlayerPrefs.SetInt("Hint",1);
			}
			yield return new UnityEngine.WaitForSeconds(0.5f);
			UnityEngine.PlayerPrefs.SetInt("paused",0);
		}
		if (collide.gameObject.tag == "stop3")
		{
			isExit1 = true;
			UnityEngine.PlayerPrefs.SetInt("paused",1);
			if (!passengers[1].activeSelf)
			{
				drop[1].SetActive(true);
				drop[1].GetComponent<UnityEngine.Animation>().Play("walk");
			}
			else
			{
				UnityEngine.PlayerPrefs.SetInt("Hint",1);
			}
			yield return new UnityEngine.WaitForSeconds(0.5f);
			UnityEngine.PlayerPrefs.SetInt("paused",0);
		}
		if (collide.gameObject.tag == "stop5")
		{
			isExit2 = true;
			UnityEngine.PlayerPrefs.SetInt("paused",1);
			if (!passengers[2].activeSelf)
			{
				drop[2].SetActive(true);
				drop[2].GetComponent<UnityEngine.Animation>().Play("walk");
			}
			else
			{
				UnityEngine.PlayerPrefs.SetInt("Hint",1);
			}
			yield return new UnityEngine.WaitForSeconds(0.5f);
			UnityEngine.PlayerPrefs.SetInt("paused",0);
		}
		if (collide.gameObject.tag == "stop7")
		{
			isExit3 = true;
			UnityEngine.PlayerPrefs.SetInt("paused",1);
			if (!passengers[3].activeSelf)
			{
				drop[3].SetActive(true);
				drop[3].GetComponent<UnityEngine.Animation>().Play("walk");
			}
			else
			{
				UnityEngine.PlayerPrefs.SetInt("Hint",1);
			}
			yield return new UnityEngine.WaitForSeconds(0.5f);
			UnityEngine.PlayerPrefs.SetInt("paused",0);
		}
		if (collide.gameObject.tag == "stop9")
		{
			isExit4 = true;
			UnityEngine.PlayerPrefs.SetInt("paused",1);
			if (!passengers[4].activeSelf)
			{
				drop[4].SetActive(true);
				drop[4].GetComponent<UnityEngine.Animation>().Play("walk");
			}
			else
			{
				UnityEngine.PlayerPrefs.SetInt("Hint",1);
			}
			yield return new UnityEngine.WaitForSeconds(0.5f);
			UnityEngine.PlayerPrefs.SetInt("paused",0);
		}
	}
	
	/// <summary>
	/// Waits one second before searching. FindWithTag returns one active object tagged tire, or
	/// null if there is none, which leaves target null.
	/// </summary>
	public virtual System.Collections.IEnumerator TargetDelay()
	{
		yield return new UnityEngine.WaitForSeconds(1f);
		target = UnityEngine.GameObject.FindWithTag("tire");
	}
}
