// Stand-in for the Unity engine's player loop: the scene's objects and the frames that start and
// update their scripts. The host builds the scene and calls Play.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Frames
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Action> endOfFrame = new List<Action>();
		internal static int count;

		static Dictionary<Type, MethodInfo[]> methods = new Dictionary<Type, MethodInfo[]>();

		/// <summary>Every object of the scene in creation order, prefabs left out.</summary>
		public static IEnumerable<GameObject> All
		{
			get { return objects.ToArray(); }
		}

		/// <summary>Drops the scene: a new one starts at time 0.</summary>
		public static void Reset()
		{
			objects.Clear();
			endOfFrame.Clear();
			count = 0;
		}

		/// <summary>Takes the object and its children out of the frames, as a prefab.</summary>
		public static void MakePrefab(GameObject prefab)
		{
			objects.Remove(prefab);
			foreach (Transform child in prefab.transform.children)
			{
				MakePrefab(child.gameObject);
			}
		}

		public static void Play(int frames)
		{
			for (int i = 0; i < frames; i++)
			{
				Frame();
			}
		}

		/// <summary>Start for each script not yet started, then Update, then one step of each coroutine.</summary>
		static void Frame()
		{
			GameObject[] scene = objects.ToArray();
			foreach (MonoBehaviour script in Scripts(scene))
			{
				if (!script.started && script.gameObject.activeInHierarchy)
				{
					script.started = true;
					Call(script, 0);
				}
			}
			foreach (MonoBehaviour script in Scripts(scene))
			{
				if (script.started && script.gameObject.activeInHierarchy)
				{
					Call(script, 1);
				}
			}
			foreach (MonoBehaviour script in Scripts(scene))
			{
				if (script.gameObject.activeInHierarchy)
				{
					script.coroutines.RemoveAll(c => !c.routine.MoveNext());
				}
			}
			count++;
			foreach (Action action in endOfFrame.ToArray())
			{
				action();
			}
			endOfFrame.Clear();
		}

		static IEnumerable<MonoBehaviour> Scripts(GameObject[] scene)
		{
			foreach (GameObject go in scene)
			{
				foreach (Component c in go.components.ToArray())
				{
					if (c is MonoBehaviour script && !go.destroyed)
					{
						yield return script;
					}
				}
			}
		}

		static void Call(MonoBehaviour script, int which)
		{
			Type t = script.GetType();
			if (!methods.TryGetValue(t, out MethodInfo[] found))
			{
				BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
				found = new MethodInfo[] { t.GetMethod("Start", flags, null, Type.EmptyTypes, null), t.GetMethod("Update", flags, null, Type.EmptyTypes, null) };
				methods[t] = found;
			}
			if (found[which] != null)
			{
				try
				{
					found[which].Invoke(script, null);
				}
				catch (TargetInvocationException e)
				{
					System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				}
			}
		}
	}
}
