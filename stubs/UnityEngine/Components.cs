// Stand-in for Unity's renderers, text, animator and audio (a plain replacement, not the engine): each keeps what
// the scripts set on it; art is a blank placeholder.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public int sortingOrder;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class Sprite : Object
	{
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = new Color(1, 1, 1);
	}

	public class Animator : Behaviour
	{
		public Dictionary<string, bool> parameters = new Dictionary<string, bool>();
		public void SetBool(string name, bool value) { parameters[name] = value; }
		/// <summary>
		/// The trigger stays true in this stub; in Unity it is reset once a transition consumes it.
		/// </summary>
		public void SetTrigger(string name) { parameters[name] = true; }
		internal override void Cloned() { parameters = new Dictionary<string, bool>(parameters); }
	}

	public class AudioSource : Behaviour
	{
		public float pitch = 1;
		public int plays;
		/// <summary>
		/// This stub only counts plays; Unity plays the clip.
		/// </summary>
		public void Play() { plays++; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}
}
