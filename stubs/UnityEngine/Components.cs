// Stand-in for Unity's state-holding components and assets (Animator, renderers, ParticleSystem, TextMesh, AudioSource, Sprite, AudioClip, Texture2D, Material) and attributes: they keep their values; no rendering, no animation clips; a sound prints its clip's name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	public class SerializeField : Attribute
	{
	}

	public class HideInInspector : Attribute
	{
	}

	public struct AnimatorStateInfo
	{
		string state;

		public AnimatorStateInfo(string state)
		{
			this.state = state;
		}

		/// <summary>
		/// Only an exact match with the name given to Play counts here, whereas Unity also accepts
		/// the state's name prefixed with its layer.
		/// </summary>
		public bool IsName(string name)
		{
			return name == state;
		}
	}

	public class Animator : Behaviour
	{
		Hashtable parameters = new Hashtable();
		string state = string.Empty;
		List<string> eventMethods = new List<string>();
		List<float> eventPeriods = new List<float>();
		List<float> eventTimes = new List<float>();

		void Update()
		{
			for (int i = 0; i < eventMethods.Count; i++)
			{
				eventTimes[i] += Time.deltaTime;
				while (eventTimes[i] >= eventPeriods[i])
				{
					eventTimes[i] -= eventPeriods[i];
					gameObject.SendMessage(eventMethods[i], null, SendMessageOptions.DontRequireReceiver);
				}
			}
		}

		// The animation event a clip would fire: method sent to this object every period seconds.
		public void AddEvent(string method, float period)
		{
			eventMethods.Add(method);
			eventPeriods.Add(period);
			eventTimes.Add(0f);
		}

		public void Play(string stateName)
		{
			state = stateName;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			return new AnimatorStateInfo(state);
		}

		public void SetBool(string name, bool value)
		{
			parameters[name] = value;
		}

		public bool GetBool(string name)
		{
			return parameters[name] is bool && (bool)parameters[name];
		}

		public void SetInteger(string name, int value)
		{
			parameters[name] = value;
		}

		public void SetTrigger(string name)
		{
			parameters[name] = true;
		}
	}

	public class StateMachineBehaviour : Object
	{
		public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
		{
		}

		public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
		{
		}
	}

	public class Material : Object
	{
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		public string sortingLayerName = "Default";
		public int sortingOrder;
		public Material material = new Material();
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
		public Vector2 size;
	}

	public class MeshRenderer : Renderer
	{
	}

	public class ParticleSystemRenderer : Renderer
	{
	}

	public class ParticleSystem : Component
	{
		public float startSize = 1f;
		public int particleCount;

		public void Emit(int count)
		{
			// The count only grows here because particles never die, whereas in Unity emitted
			// particles expire and particleCount falls again.
			particleCount += count;
		}
	}

	public enum FontStyle
	{
		Normal,
		Bold
	}

	public class TextMesh : Component
	{
		public string text = string.Empty;
		public Color color = Color.white;
		public FontStyle fontStyle;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		public bool isPlaying;

		// Prints the clip that would be heard; nothing at volume 0.
		public void Play()
		{
			isPlaying = true;
			// isPlaying stays true until Pause or Stop because no clip ever ends here, unlike in
			// Unity. A null clip throws here on clip.name, whereas Unity just plays nothing.
			if (volume > 0f) Debug.Log("sound " + clip.name);
		}

		public void Pause()
		{
			isPlaying = false;
		}

		public void Stop()
		{
			isPlaying = false;
		}

		/// <summary>
		/// volumeScale is ignored here, whereas Unity scales the shot's loudness by it. A null clip
		/// throws here on clip.name, whereas Unity logs an error instead.
		/// </summary>
		public void PlayOneShot(AudioClip clip, float volumeScale = 1f)
		{
			if (volume > 0f) Debug.Log("sound " + clip.name);
		}
	}

	public class AudioClip : Object
	{
		public AudioClip(string name)
		{
			this.name = name;
		}
	}

	public class Sprite : Object
	{
		public Sprite(string name)
		{
			this.name = name;
		}

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			return new Sprite(texture.name);
		}
	}

	public enum TextureFormat
	{
		RGB24
	}

	public class Texture2D : Object
	{
		public int width;
		public int height;
		// RGB, 3 bytes a pixel, rows from the bottom as in Unity.
		byte[] pixels;

		public Texture2D(int width, int height, TextureFormat format, bool mipChain)
		{
			this.width = width;
			this.height = height;
			pixels = new byte[width * height * 3];
		}

		public Texture2D(string name) : this(1, 1, TextureFormat.RGB24, false)
		{
			this.name = name;
		}

		// Nothing is rendered, so the screen read is blank (black).
		public void ReadPixels(Rect source, int destX, int destY)
		{
			for (int row = 0; row < (int)source.height; row++)
				Array.Clear(pixels, ((destY + row) * width + destX) * 3, (int)source.width * 3);
		}

		// Uploads to the GPU in Unity; here there is no GPU copy to make.
		public void Apply()
		{
		}

		public byte[] EncodeToPNG()
		{
			MemoryStream raw = new MemoryStream();
			using (ZLibStream z = new ZLibStream(raw, CompressionLevel.Optimal, true))
			{
				for (int row = height - 1; row >= 0; row--)
				{
					z.WriteByte(0);
					z.Write(pixels, row * width * 3, width * 3);
				}
			}
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			byte[] header = new byte[13];
			writeInt(header, 0, width);
			writeInt(header, 4, height);
			header[8] = 8;
			header[9] = 2;
			writeChunk(png, "IHDR", header);
			writeChunk(png, "IDAT", raw.ToArray());
			writeChunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static void writeInt(byte[] buf, int at, int value)
		{
			buf[at] = (byte)(value >> 24);
			buf[at + 1] = (byte)(value >> 16);
			buf[at + 2] = (byte)(value >> 8);
			buf[at + 3] = (byte)value;
		}

		static void writeChunk(MemoryStream png, string type, byte[] data)
		{
			byte[] buf = new byte[12 + data.Length];
			writeInt(buf, 0, data.Length);
			for (int i = 0; i < 4; i++)
				buf[4 + i] = (byte)type[i];
			Array.Copy(data, 0, buf, 8, data.Length);
			uint crc = 0xFFFFFFFF;
			for (int i = 4; i < 8 + data.Length; i++)
			{
				crc ^= buf[i];
				for (int k = 0; k < 8; k++)
					crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
			}
			writeInt(buf, 8 + data.Length, (int)~crc);
			png.Write(buf, 0, buf.Length);
		}
	}
}
