// A plain stand-in for the Unity engine, which these machines lack: only the members that src/ and
// the start call, each doing its work from its inputs. It has no physics, rendering, scenes or
// assets, and keeps no rotation, so Transform.Translate moves along the world axes.
namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		
		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
		
		public static Vector3 forward
		{
			get { return new Vector3(0f, 0f, 1f); }
		}
		
		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}
		
		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			float dx = target.x - current.x, dy = target.y - current.y, dz = target.z - current.z;
			float distance = (float)System.Math.Sqrt(dx * dx + dy * dy + dz * dz);
			if (distance <= maxDistanceDelta || distance == 0f)
				return target;
			float f = maxDistanceDelta / distance;
			return new Vector3(current.x + dx * f, current.y + dy * f, current.z + dz * f);
		}
		
		public override string ToString()
		{
			return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}
	
	public static class Time
	{
		public static float deltaTime { get; set; }
	}
	
	public static class PlayerPrefs
	{
		/// <summary>
		/// PlayerPrefs here is an in-memory dictionary that empties when the process ends, unlike
		/// Unity, which saves the keys between runs; like Unity, GetInt on an unknown key gives 0.
		/// </summary>
		static System.Collections.Generic.Dictionary<string, int> ints = new System.Collections.Generic.Dictionary<string, int>();
		
		public static void SetInt(string key, int value)
		{
			ints[key] = value;
		}
		
		public static int GetInt(string key)
		{
			int value;
			ints.TryGetValue(key, out value);
			return value;
		}
	}
	
	/// <summary>
	/// The engine's part that no script calls: the host starts each scene empty and advances the
	/// coroutines once a frame, after Update.
	/// </summary>
	public static class Engine
	{
		internal static System.Collections.Generic.List<GameObject> objects = new System.Collections.Generic.List<GameObject>();
		internal static System.Collections.Generic.List<Coroutine> coroutines = new System.Collections.Generic.List<Coroutine>();
		
		public static void NewScene()
		{
			objects.Clear();
			coroutines.Clear();
		}
		
		public static void UpdateCoroutines()
		{
			foreach (Coroutine coroutine in coroutines.ToArray())
			{
				coroutine.waited += Time.deltaTime;
				WaitForSeconds wait = coroutine.routine.Current as WaitForSeconds;
				if (wait != null && coroutine.waited < wait.seconds)
					continue;
				coroutine.waited = 0;
				if (!coroutine.routine.MoveNext())
					coroutines.Remove(coroutine);
			}
		}
	}
	
	public sealed class Coroutine
	{
		internal System.Collections.IEnumerator routine;
		internal double waited;
	}
	
	public sealed class WaitForSeconds
	{
		internal float seconds;
		
		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
	
	public class GameObject
	{
		System.Collections.Generic.List<Component> components = new System.Collections.Generic.List<Component>();
		
		public GameObject()
		{
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}
		
		public string tag { get; set; }
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; private set; }
		
		public virtual void SetActive(bool value)
		{
			activeSelf = value;
		}
		
		public virtual T GetComponent<T>() where T : Component
		{
			return (T)components.Find(component => component is T);
		}
		
		public virtual T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}
		
		public static GameObject FindWithTag(string tag)
		{
			// A tag that is not defined gives null in this stub, unlike Unity, which throws;
			// objects hidden with SetActive(false) are skipped, as in Unity.
			return Engine.objects.Find(o => o.activeSelf && o.tag == tag);
		}
	}
	
	public class Component
	{
		public GameObject gameObject { get; internal set; }
		
		public Transform transform
		{
			get { return gameObject.transform; }
		}
		
		public Animation animation
		{
			get { return gameObject.GetComponent<Animation>(); }
		}
	}
	
	public class Transform : Component
	{
		public Vector3 position { get; set; }
		
		public virtual void Translate(Vector3 translation)
		{
			position = new Vector3(position.x + translation.x, position.y + translation.y, position.z + translation.z);
		}
	}
	
	public class Collider : Component
	{
	}
	
	public class MonoBehaviour : Component
	{
		/// <summary>Runs the routine at once up to its first yield; Engine.UpdateCoroutines goes on with it.</summary>
		public virtual Coroutine StartCoroutine_Auto(System.Collections.IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine { routine = routine };
			if (routine.MoveNext())
				Engine.coroutines.Add(coroutine);
			return coroutine;
		}
	}
	
	public class AnimationClip
	{
	}
	
	public class AnimationState
	{
		public float speed { get; set; } = 1f;
	}
	
	/// <summary>Holds named clips; an inactive object plays none.</summary>
	public class Animation : Component
	{
		System.Collections.Generic.Dictionary<string, AnimationState> states = new System.Collections.Generic.Dictionary<string, AnimationState>();
		string playing;
		
		public AnimationState this[string name]
		{
			get
			{
				AnimationState state;
				states.TryGetValue(name, out state);
				return state;
			}
		}
		
		public virtual void AddClip(AnimationClip clip, string newName)
		{
			// The clip argument is ignored and only the name gets a fresh state at speed 1,
			// whereas Unity keeps the clip under that name.
			states[newName] = new AnimationState();
		}
		
		public virtual bool Play(string animation)
		{
			if (!gameObject.activeSelf || !states.ContainsKey(animation))
				return false;
			playing = animation;
			return true;
		}
		
		public virtual bool IsPlaying(string name)
		{
			return gameObject.activeSelf && playing == name;
		}
	}
}
