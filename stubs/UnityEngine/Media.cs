/*
 * Stand-in for the game engine: what stands for drawing, sound, animation and particles. Nothing
 * is drawn or heard; the state is recorded, and each sound played prints "sound <clip name>".
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Renderer : Component {
		public bool enabled = true;
		public Material material;
	}

	public class MeshRenderer : Renderer { }

	public class SkinnedMeshRenderer : Renderer { }

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Material : Object {
		public Color color = Color.white;
		Dictionary<string, object> properties = new Dictionary<string, object>();

		public Material(string name) { this.name = name; }

		/// <summary>
		/// In Unity, material.color is the "_Color" property, but here SetColor("_Color", ...) is
		/// stored apart and leaves color unchanged.
		/// </summary>
		public void SetColor(string propertyName, Color value) { properties[propertyName] = value; }
		public void SetTexture(string propertyName, Texture2D value) { properties[propertyName] = value; }
		public Vector2 GetTextureOffset(string propertyName) {
			object offset;
			return properties.TryGetValue(propertyName + "_ST", out offset) ? (Vector2)offset : Vector2.zero;
		}
		public void SetTextureOffset(string propertyName, Vector2 offset) { properties[propertyName + "_ST"] = offset; }
	}

	public class Texture2D : Object {
		Color[] pixels;
		public int width, height;

		public Texture2D(int width, int height) {
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
		}

		public Color[] GetPixels() { return (Color[])pixels.Clone(); }
		public void SetPixels(Color[] colors) { pixels = (Color[])colors.Clone(); }
	}

	public class Sprite : Object {
		public Texture2D texture;
		public Rect rect;
		Vector2 pivot;
		float pixelsPerUnit;

		// The pivot is normalised: (0.5, 0.5) is the centre.
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) {
			return new Sprite { texture = texture, rect = rect, pivot = pivot, pixelsPerUnit = pixelsPerUnit };
		}

		public Rect textureRect { get { return rect; } }
		public Bounds bounds {
			get {
				Vector3 size = new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0.2f);
				return new Bounds(new Vector3((0.5f - pivot.x) * size.x, (0.5f - pivot.y) * size.y, 0), size);
			}
		}
	}

	public class Mesh : Object { }

	public class TextMesh : Component {
		public string text = "";
		public Color color = Color.white;
	}

	public class AudioClip : Object {
		public float length;

		public AudioClip(string name, float length) {
			this.name = name;
			this.length = length;
		}
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		AudioClip playing;
		float playedAt;

		public bool isPlaying { get { return playing != null && (loop || Time.time < playedAt + playing.length); } }

		public void Play() {
			if(clip == null) return;
			playing = clip;
			playedAt = Time.time;
			Engine.Print("sound " + clip.name);
		}

		public void PlayOneShot(AudioClip clip, float volumeScale = 1) {
			if(clip != null) Engine.Print("sound " + clip.name);
		}
	}

	public class AnimationState : ICloneable {
		internal string name;
		internal bool playing;
		public float length, speed = 1, time;

		object ICloneable.Clone() { return MemberwiseClone(); }
	}

	// A playing state's time moves by deltaTime x speed, held within 0 ... length; it stops at the end,
	// and one played forward rewinds to 0 there.
	public class Animation : Behaviour {
		List<AnimationState> states = new List<AnimationState>();

		public AnimationState this[string name] { get { return states.Find(s => s.name == name); } }

		public void AddClip(string name, float length) { states.Add(new AnimationState { name = name, length = length }); }
		public void Play() { Play(states[0].name); }
		public void Play(string name) { states.ForEach(s => s.playing = s.name == name); }
		public void Stop() { states.ForEach(s => s.playing = false); }

		internal void Advance(float deltaTime) {
			foreach(AnimationState s in states.Where(s => s.playing)) {
				s.time = Math.Max(0, Math.Min(s.length, s.time + deltaTime * s.speed));
				s.playing = s.speed > 0 ? s.time < s.length : s.speed < 0 && s.time > 0;
				if(!s.playing && s.speed > 0) s.time = 0;
			}
		}
	}

	public class Animator : Behaviour {
		Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { return bools.ContainsKey(name) && bools[name]; }
	}

	// Alive and playing for its duration after Play.
	public class ParticleSystem : Component {
		public float duration = 1;
		public bool enableEmission = true;
		float playedAt = float.NegativeInfinity;

		public bool isPlaying { get { return Time.time < playedAt + duration; } }

		public void Play() { playedAt = Time.time; }
		public void Play(bool withChildren) {
			foreach(ParticleSystem p in withChildren ? GetComponentsInChildren<ParticleSystem>() : new[] { this }) p.Play();
		}
		public bool IsAlive(bool withChildren) {
			return (withChildren ? GetComponentsInChildren<ParticleSystem>() : new[] { this }).Any(p => p.isPlaying);
		}
	}

	public static class Gizmos {
		/// <summary>
		/// Empty body: Unity draws a wire box in the Scene view, but here nothing happens.
		/// </summary>
		public static void DrawWireCube(Vector3 center, Vector3 size) { }
	}
}

namespace UnityEngine.UI {

	public class Image : Component {
		public Color color = Color.white;
	}
}
