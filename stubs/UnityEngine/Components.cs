// Stand-in for the Unity engine (UnityEngine), not Unity itself: the components and assets the
// scripts use. There is no renderer: sound prints one line for what a player would hear.
using System;

namespace UnityEngine
{
	public class Sprite : Object { }
	public class AudioClip : Object { }
	public class MeshRenderer : Component { }

	public class Texture2D : Object
	{
		public int width = 128, height = 32;
	}

	public class GUISkin : Object { public GUIStyle button = new GUIStyle(); }
	public class GUIStyle { public GUIStyleState active = new GUIStyleState(); }
	public class GUIStyleState { public Texture2D background = new Texture2D(); }

	public class SpriteRenderer : Component { public Sprite sprite; }
	public class TextMesh : Component { public string text = ""; }

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool playOnAwake = true, loop;
		public float volume = 1;
		public AudioRolloffMode rolloffMode;

		public void Play() { PlayOneShot(clip); }
		public void Stop() { }
		public void PlayOneShot(AudioClip clip) { Console.WriteLine("[audio] " + clip); }
		// Plays on a source of its own, which outlives the caller.
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Console.WriteLine("[audio] " + clip); }
	}

	public class Camera : Component
	{
		public static Camera main
		{
			get
			{
				GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
				return go ? go.GetComponent<Camera>() : null;
			}
		}

		public Ray ScreenPointToRay(Vector3 position) { return new Ray(); }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
		public float drag;
		internal System.Collections.Generic.List<Collider> touching;

		public void AddForce(Vector3 force) { velocity = velocity + force * Host.frameTime; }
	}

	// A sphere around its object's position.
	public class Collider : Component
	{
		public float radius = 0.5f;
	}

	public class Collision
	{
		public Collider collider;
	}

	public class ParticleSystem : Component
	{
		public float playbackSpeed = 1;
		public void Play() { }
	}

	// Its object's position is in screen fractions, the inset in pixels, as in Unity.
	public class GUITexture : Component
	{
		public Rect pixelInset;

		Rect screenRect { get { return new Rect(transform.position.x * Screen.width + pixelInset.x, transform.position.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height); } }

		public bool HitTest(Vector3 screenPosition) { return screenRect.Contains(new Vector2(screenPosition.x, screenPosition.y)); }

		internal Vector3 Center() { Rect r = screenRect; return new Vector3(r.x + r.width / 2, r.y + r.height / 2, 0); }
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class AndroidJavaObject
	{
		string className;
		internal AndroidJavaObject(string className) { this.className = className; }

		public void Call(string methodName, params object[] args)
		{
			Console.WriteLine("[Android] " + className + "." + methodName + "(" + string.Join(", ", args) + ")");
		}

		public ReturnType CallStatic<ReturnType>(string methodName, params object[] args)
		{
			Call(methodName, args);
			return (ReturnType)(object)new AndroidJavaObject(className);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}

	public enum AudioRolloffMode { Linear }
	public enum KeyCode { Escape }
	public enum TouchPhase { Began, Moved, Ended }
	public enum SendMessageOptions { DontRequireReceiver }
	public enum RuntimePlatform { IPhonePlayer, Android }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position, deltaPosition;
	}
}
