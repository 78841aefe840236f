// Stand-in for the Unity engine, which is not rebuilt here: only the members that the game's
// scripts, the example and the tests call. Nothing is drawn and no sound is played; coroutines run
// at once and game time moves only when the host or a WaitForSeconds moves it.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class GameObject
	{
		List<Component> components = new List<Component>();
		public bool activeSelf = true;

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public Component GetComponent(Type type)
		{
			return components.Find(type.IsInstanceOfType);
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}
	}

	public class Component
	{
		public GameObject gameObject;

		// The AudioSource on the same GameObject.
		public AudioSource audio
		{
			get { return (AudioSource)gameObject.GetComponent(typeof(AudioSource)); }
		}
	}

	public class MonoBehaviour : Component
	{
		// Runs the routine to its end at once; each WaitForSeconds moves Time.time on instead of waiting.
		public void StartCoroutine(IEnumerator routine)
		{
			while (routine.MoveNext())
			{
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				if (wait != null) Time.time += wait.seconds;
			}
		}
	}

	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Time
	{
		// Game time in seconds, 0 at the start.
		public static float time;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public class AudioClip
	{
		public string name;
	}

	public class AudioSource : Component
	{
		public float volume = 1f;

		// No sound device here: says which clip would play, and how loud.
		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			Console.WriteLine("AudioSource: playing " + clip.name + " at volume " + volume * volumeScale);
		}
	}
}
