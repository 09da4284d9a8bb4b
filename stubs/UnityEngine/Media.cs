// Stand-in for the Unity engine (UnityEngine): audio, animation, physics and rendering components.
// No renderer, sound or physics is rebuilt: these keep the state the scripts set and read.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object { }

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;

		public bool isPlaying { get; private set; }

		public void Play()
		{
			// isPlaying stays true until Stop because no clip length runs out here; in Unity it
			// turns false when a clip that does not loop ends.
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public enum WrapMode { ClampForever = 8 }

	public sealed class AnimationState
	{
		public WrapMode wrapMode;
	}

	// Remembers the clip last played and each clip's state.
	public sealed class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string playing;

		public bool Play(string animation)
		{
			// Any name is accepted and true returned, unlike Unity, which returns false when no
			// clip has that name.
			playing = animation;
			return true;
		}

		public bool IsPlaying(string name)
		{
			return playing == name;
		}

		public AnimationState this[string name]
		{
			get
			{
				if (!states.ContainsKey(name))
					states[name] = new AnimationState();
				return states[name];
			}
		}
	}

	public sealed class Rigidbody : Component
	{
		public bool isKinematic;
	}

	public sealed class Collision
	{
		public Collision(GameObject gameObject)
		{
			this.gameObject = gameObject;
		}

		public GameObject gameObject { get; private set; }
	}

	public sealed class Camera : Behaviour
	{
		// Lets each enabled script of the camera's object process the image.
		public void Render()
		{
			RenderTexture source = new RenderTexture(), destination = new RenderTexture();
			foreach (Component component in gameObject.components.ToArray())
			{
				MonoBehaviour script = component as MonoBehaviour;
				if (script != null && script.enabled)
					EngineLoop.Send(script, "OnRenderImage", new object[] { source, destination });
			}
		}
	}

	public class Shader : Object
	{
		public bool isSupported { get { return true; } }
	}

	public class Material : Object
	{
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();

		public Material(Shader shader) { }

		public void SetTexture(string propertyName, Texture texture)
		{
			textures[propertyName] = texture;
		}

		public Texture GetTexture(string propertyName)
		{
			Texture texture;
			return textures.TryGetValue(propertyName, out texture) ? texture : null;
		}

		public void SetFloat(string propertyName, float value)
		{
			floats[propertyName] = value;
		}

		public float GetFloat(string propertyName)
		{
			float value;
			return floats.TryGetValue(propertyName, out value) ? value : 0f;
		}
	}

	public class Texture : Object { }

	public class RenderTexture : Texture { }

	public static class Graphics
	{
		public static void Blit(Texture source, RenderTexture dest, Material mat) { }
	}

	public static class SystemInfo
	{
		public static bool supportsImageEffects { get { return true; } }
	}
}
