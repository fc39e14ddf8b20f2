// A plain stand-in for the Unity engine's frame loop, which the host steps: it builds a scene in
// code, hands taps in with Tap and runs frames with Step.
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Engine
	{
		public static List<GameObject> objects = new List<GameObject>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static int frameCount;

		public static void NewScene()
		{
			objects.Clear();
			coroutines.Clear();
			frameCount = 0;
			Time.timeSinceLevelLoad = 0;
			SceneManager.sceneToLoad = null;
		}

		// One frame of Time.deltaTime: Awake once for every new behaviour, then Start before a
		// behaviour's first Update, Update, and last the coroutines that are due.
		public static void Step()
		{
			Time.timeSinceLevelLoad = frameCount * Time.deltaTime;
			foreach (MonoBehaviour behaviour in Behaviours())
				if (!behaviour.awoken && behaviour.gameObject.activeSelf)
				{
					behaviour.awoken = true;
					behaviour.SendMessage("Awake");
				}
			foreach (MonoBehaviour behaviour in Behaviours())
				if (!behaviour.started && behaviour.enabled && behaviour.gameObject.activeSelf)
				{
					behaviour.started = true;
					behaviour.SendMessage("Start");
				}
			foreach (MonoBehaviour behaviour in Behaviours())
				if (behaviour.started && behaviour.enabled && behaviour.gameObject.activeSelf)
					behaviour.SendMessage("Update");
			foreach (Coroutine coroutine in coroutines.ToArray())
				if (coroutine.Ready())
					coroutine.MoveNext();
			coroutines.RemoveAll(coroutine => coroutine.done);
			Input.touches = new Touch[0];
			Input.mouseUp = false;
			frameCount++;
		}

		// One frame with a touch beginning at the screen point and the mouse button released there.
		public static void Tap(Vector2 point)
		{
			Input.touches = new Touch[] { new Touch { phase = TouchPhase.Began, position = point } };
			Input.mousePosition = point;
			Input.mouseUp = true;
			Step();
		}

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
			foreach (GameObject gameObject in objects.ToArray())
				foreach (Component component in gameObject.components)
					if (component is MonoBehaviour)
						behaviours.Add((MonoBehaviour)component);
			return behaviours;
		}
	}
}
