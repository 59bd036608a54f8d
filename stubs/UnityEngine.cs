// Stands in for the Unity engine, which cannot be had here: only what the scripts call.
global using Mathf = System.MathF;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using N = System.Numerics;

namespace UnityEngine {
	public enum Space { Self }
	public enum PrimitiveType { Cube }
	public enum KeyCode { LeftControl }

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public float magnitude => Mathf.Sqrt(x * x + y * y + z * z);
		public static Vector3 operator + (Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
	}

	public static class Quaternion { public static N.Quaternion identity => N.Quaternion.Identity; }

	public class Transform {
		public Vector3 position;
		public N.Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new(1, 1, 1);
		public void Translate (Vector3 translation, Space relativeTo = Space.Self) {
			var v = N.Vector3.Transform(new(translation.x, translation.y, translation.z), rotation);
			position += new Vector3(v.X, v.Y, v.Z);
		}
		public void Rotate (Vector3 eulers) {
			var e = eulers * (Mathf.PI / 180);
			rotation *= N.Quaternion.CreateFromYawPitchRoll(e.y, e.x, e.z);
		}
	}

	public class Object {
		internal bool destroyed;
		// as in Unity, a destroyed object equals null
		public static bool operator == (Object a, Object b) => a is null || a.destroyed ? b is null || b.destroyed : ReferenceEquals(a, b);
		public static bool operator != (Object a, Object b) => !(a == b);
		/// <summary>
		/// This takes effect at once, while Unity defers destruction to the end of the frame; a
		/// destroyed component is only flagged and stays on its object, where Unity removes it.
		/// </summary>
		public static void Destroy (Object obj) {
			obj.destroyed = true;
			GameObject.scene.Remove(obj as GameObject);
		}
		public static Object Instantiate (Object original, Vector3 position, N.Quaternion rotation) {
			var from = (GameObject)original;
			var copy = new GameObject(from.name) { transform = new() { position = position, rotation = rotation, localScale = from.transform.localScale } };
			foreach(var c in from.components) copy.Add((Component)c.MemberwiseClone());
			return copy;
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public Renderer renderer => gameObject.renderer;
	}
	public class MonoBehaviour : Component { }

	public class GameObject : Object {
		internal static List<GameObject> scene = new();
		internal List<Component> components = new();
		public string name;
		public Transform transform = new();
		public Renderer renderer = new();
		public GameObject (string name) {
			this.name = name;
			scene.Add(this);
		}
		public static GameObject Find (string name) => scene.Find(g => g.name == name);
		public static GameObject CreatePrimitive (PrimitiveType type) => new(type.ToString());
		public T AddComponent<T> () where T : Component, new() => (T)Add(new T());
		public T GetComponent<T> () => components.OfType<T>().FirstOrDefault();
		internal Component Add (Component component) {
			component.gameObject = this;
			components.Add(component);
			return component;
		}
	}

	public class Material { }
	public class Renderer { public Material material; }
	public static class Time { public static float deltaTime; }
	public static class Random {
		/// <summary>
		/// This never returns max, since NextSingle is below 1, while Unity's float Range can
		/// return max.
		/// </summary>
		public static float Range (float min, float max) => min + System.Random.Shared.NextSingle() * (max - min);
	}
	public static class Input {
		public static KeyCode? held;
		public static bool GetKey (KeyCode key) => held == key;
	}

	public static class Resources {
		/// <summary>
		/// A missing file throws here, where Unity returns null.
		/// </summary>
		public static Object Load (string path) {
			var options = new JsonSerializerOptions { IncludeFields = true };
			var prefab = new GameObject(path);
			GameObject.scene.Remove(prefab);
			foreach(var p in JsonDocument.Parse(File.ReadAllText(AppContext.BaseDirectory + "Resources/" + path + ".json")).RootElement.EnumerateObject()){
				if(p.Name == "localScale") prefab.transform.localScale = p.Value.Deserialize<Vector3>(options);
				else prefab.Add((Component)p.Value.Deserialize(Type.GetType(p.Name), options));
			}
			return prefab;
		}
	}

	public static class PlayerLoop {
		static HashSet<MonoBehaviour> started = new();
		public static void Frame (float deltaTime, GameObject underMouse = null) {
			Time.deltaTime = deltaTime;
			var live = GameObject.scene.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
			foreach(var b in live) if(started.Add(b)) Call(b, "Start");
			if(underMouse != null) foreach(var b in underMouse.components) Call(b, "OnMouseOver");
			foreach(var b in live) if(b.gameObject != null) Call(b, "Update");
		}
		static void Call (Component b, string method) => b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, null);
	}
}
