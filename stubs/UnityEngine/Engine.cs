// Stand-in for the Unity engine (not Unity's code): the host's loop. It holds the scenes in build
// order (a name and the code that builds it), runs frames as Unity does and presses keys.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		const float FrameTime = 0.02f;
		static readonly List<string> sceneNames = new List<string>();
		static readonly List<Action> sceneBuilders = new List<Action>();
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Routine> routines = new List<Routine>();
		static int frameCount;
		static int pendingScene = -1;
		internal static KeyCode? keyDown;

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public float wait;
			public int frame;
		}

		/// <summary>Adds a scene at the end of the build order, or replaces the one of that name.</summary>
		public static void AddScene(string name, Action build)
		{
			int index = sceneNames.IndexOf(name);
			if (index < 0) { sceneNames.Add(name); sceneBuilders.Add(build); }
			else sceneBuilders[index] = build;
		}

		internal static void Load(string name) { Load(sceneNames.IndexOf(name), name); }

		internal static void Load(int index) { Load(index, "#" + index); }

		static void Load(int index, string name)
		{
			if (index < 0 || index >= sceneNames.Count)
				Debug.Log("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
			else
				pendingScene = index;
		}

		/// <summary>One frame: Awake, Start and Update of the scripts on active objects, then the
		/// coroutines; a scene load asked for during the frame happens at its end.</summary>
		public static void Frame()
		{
			frameCount++;
			Time.deltaTime = FrameTime * Time.timeScale;
			foreach (MonoBehaviour script in Scripts().Where(s => !s.awoken))
			{
				script.awoken = true;
				script.Call("Awake");
			}
			foreach (MonoBehaviour script in Scripts().Where(s => s.enabled && !s.started))
			{
				script.started = true;
				script.Call("Start");
			}
			foreach (MonoBehaviour script in Scripts().Where(s => s.enabled && s.started))
				script.Call("Update");
			foreach (Routine routine in routines.ToList())
			{
				if (!routine.owner.gameObject.activeInHierarchy) { routines.Remove(routine); continue; }
				if (routine.frame == frameCount) continue;
				routine.wait -= Time.deltaTime;
				if (routine.wait <= 0) Step(routine);
			}
			keyDown = null;
			if (pendingScene >= 0)
			{
				int index = pendingScene;
				pendingScene = -1;
				objects.Clear();
				routines.Clear();
				Application.loadedLevel = index;
				Application.loadedLevelName = sceneNames[index];
				sceneBuilders[index]();
			}
		}

		/// <summary>Runs frames for the given seconds of real time.</summary>
		public static void Run(float seconds)
		{
			for (int frames = (int)Math.Round(seconds / FrameTime); frames > 0; frames--)
				Frame();
		}

		/// <summary>Runs one frame in which the key counts as pressed.</summary>
		public static void PressKey(KeyCode key)
		{
			keyDown = key;
			Frame();
		}

		static List<MonoBehaviour> Scripts() =>
			objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

		internal static void StartRoutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine routine = new Routine { owner = owner, body = body };
			routines.Add(routine);
			Step(routine);
		}

		static void Step(Routine routine)
		{
			if (!routine.body.MoveNext()) { routines.Remove(routine); return; }
			routine.wait = routine.body.Current is WaitForSeconds wait ? wait.seconds : 0;
			routine.frame = frameCount;
		}
	}
}
