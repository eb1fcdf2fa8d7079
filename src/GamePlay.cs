/// <summary>
/// Moves groups of objects at three pairs of stops. Triggers tagged stop1, stop3 and stop5 send
/// every object in pack1, pack3 or pack5 toward a target. Triggers tagged stop2, stop4 and stop6
/// activate pack2, pack4 or pack6 and move those objects along their local forward axis.
/// OnTriggerEnter sets a boolean and starts the Take 001 animation at triple speed, and Update
/// performs the per-frame motion for every flag that is set. Each stop holds the PlayerPrefs key
/// paused at 1 for four seconds, and the target is found by tag one second after Start.
/// </summary>
[System.Serializable]
public class GamePlay : UnityEngine.MonoBehaviour
{
	public bool isEnter, isEnter1, isEnter2;
	public bool isExit, isExit1, isExit2;
	/// <summary>
	/// Any array may be empty, in which case its stop only sets the flag and waits. Any entries it
	/// holds must be non-null.
	/// </summary>
	public UnityEngine.GameObject[] pack1, pack2, pack3, pack4, pack5, pack6;
	public UnityEngine.GameObject target;
	
	public virtual void Start()
	{
		StartCoroutine_Auto(TargetDelay());
	}
	
	public virtual void Update()
	{
		if (isEnter)
		{
			{
				for (int i = 0; i < pack1.Length; i++)
				{
					// Every object in the group moves at one unit per second toward the same
					// point, so objects farther away arrive later. One that starts 2 units away
					// arrives about a second after one that starts 1 unit away.
					pack1[i].transform.position = UnityEngine.Vector3.MoveTowards(pack1[i].transform.position,target.transform.position,UnityEngine.Time.deltaTime);
				}
			}
		}
		if (isEnter1)
		{
			{
				for (int i = 0; i < pack3.Length; i++)
				{
					pack3[i].transform.position = UnityEngine.Vector3.MoveTowards(pack3[i].transform.position,target.transform.position,UnityEngine.Time.deltaTime);
				}
			}
		}
		if (isEnter2)
		{
			{
				for (int i = 0; i < pack5.Length; i++)
				{
					pack5[i].transform.position = UnityEngine.Vector3.MoveTowards(pack5[i].transform.position,target.transform.position,UnityEngine.Time.deltaTime);
				}
			}
		}
		if (isExit)
		{
			{
				for (int i = 0; i < pack2.Length; i++)
				{
					// Exit objects walk forward at one unit per second along their own facing,
					// with no stopping point.
					pack2[i].transform.Translate((UnityEngine.Vector3.forward * UnityEngine.Time.deltaTime));
				}
			}
		}
		if (isExit1)
		{
			{
				for (int i = 0; i < pack4.Length; i++)
				{
					pack4[i].transform.Translate((UnityEngine.Vector3.forward * UnityEngine.Time.deltaTime));
				}
			}
		}
		if (isExit2)
		{
			{
				for (int i = 0; i < pack6.Length; i++)
				{
					pack6[i].transform.Translate((UnityEngine.Vector3.forward * UnityEngine.Time.deltaTime));
				}
			}
		}
	}
	
	/// <summary>
	/// Unity runs this as a coroutine, so the four-second waits delay only the reset of paused. A
	/// collider carries one tag, so only one branch acts per contact.
	/// </summary>
	public virtual System.Collections.IEnumerator OnTriggerEnter(UnityEngine.Collider Coll)
	{
		if (Coll.gameObject.tag == "stop1")
		{
			isEnter = true;
			UnityEngine.PlayerPrefs.SetInt("paused",1);
			for (int i = 0; i < pack1.Length; i++)
			{
				// Setting the state speed to 3 before Play makes the clip run three times faster,
				// so a one-second clip finishes in about a third of a second.
				pack1[i].transform.animation["Take 001"].speed = 3f;
				pack1[i].GetComponent<UnityEngine.Animation>().Play("Take 001");
			}
			yield return new UnityEngine.WaitForSeconds(4f);
			UnityEngine.PlayerPrefs.SetInt("paused",0);
		}
		if (Coll.gameObject.tag == "stop3")
		{
			isEnter1 = true;
			UnityEngine.PlayerPrefs.SetInt("paused",1);
			for (int i = 0; i < pack3.Length; i++)
			{
				pack3[i].transform.animation["Take 001"].speed = 3f;
				pack3[i].GetComponent<UnityEngine.Animation>().Play("Take 001");
			}
			yield return new UnityEngine.WaitForSeconds(4f);
			UnityEngine.PlayerPrefs.SetInt("paused",0);
		}
		if (Coll.gameObject.tag == "stop5")
		{
			isEnter2 = true;
			UnityEngine.PlayerPrefs.SetInt("paused",1);
			for (int i = 0; i < pack5.Length; i++)
			{
				pack5[i].transform.animation["Take 001"].speed = 3f;
				pack5[i].GetComponent<UnityEngine.Animation>().Play("Take 001");
			}
			yield return new UnityEngine.WaitForSeconds(4f);
			UnityEngine.PlayerPrefs.SetInt("paused",0);
		}
		if (Coll.gameObject.tag == "stop2")
		{
			isExit = true;
			UnityEngine.PlayerPrefs.SetInt("paused",1);
			for (int i = 0; i < pack2.Length; i++)
			{
				// Activation comes first, so the group can sit inactive in the scene until this
				// stop is reached and still animate.
				pack2[i].SetActive(true);
				pack2[i].transform.animation["Take 001"].speed = 3f;
				pack2[i].GetComponent<UnityEngine.Animation>().Play("Take 001");
			}
			yield return new UnityEngine.WaitForSeconds(4f);
			UnityEngine.PlayerPrefs.SetInt("paused",0);
		}
		if (Coll.gameObject.tag == "stop4")
		{
			isExit1 = true;
			UnityEngine.PlayerPrefs.SetInt("paused",1);
			for (int i = 0; i < pack4.Length; i++)
			{
				pack4[i].SetActive(true);
				pack4[i].transform.animation["Take 001"].speed = 3f;
				pack4[i].GetComponent<UnityEngine.Animation>().Play("Take 001");
			}
			yield return new UnityEngine.WaitForSeconds(4f);
			UnityEngine.PlayerPrefs.SetInt("paused",0);
		}
		if (Coll.gameObject.tag == "stop6")
		{
			isExit2 = true;
			UnityEngine.PlayerPrefs.SetInt("paused",1);
			for (int i = 0; i < pack6.Length; i++)
			{
				pack6[i].SetActive(true);
				pack6[i].transform.animation["Take 001"].speed = 3f;
				pack6[i].GetComponent<UnityEngine.Animation>().Play("Take 001");
			}
			yield return new UnityEngine.WaitForSeconds(4f);
			UnityEngine.PlayerPrefs.SetInt("paused",0);
		}
	}
	
	/// <summary>
	/// Waits one second before searching. FindWithTag returns one active object tagged tire, or
	/// null if there is none.
	/// </summary>
	public virtual System.Collections.IEnumerator TargetDelay()
	{
		yield return new UnityEngine.WaitForSeconds(1f);
		target = UnityEngine.GameObject.FindWithTag("tire");
	}
}
