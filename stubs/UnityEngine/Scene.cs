// Stand-in for the Unity engine, written for this project: objects, components and the scene that
// the scripts look up, with only the members that they call and what the engine's side needs to
// build a scene. Not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// A missing object tests false, as in `if (pointsAdded)`.
		public static implicit operator bool(Object o)
		{
			return o != null;
		}

		// Clones the original's GameObject with copies of its components and children, and gives
		// the clone's match of the original: its Transform when given a Transform.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Component component = original as Component;
			GameObject source = component ? component.gameObject : (GameObject)original;
			GameObject clone = source.copy(null);
			clone.name = source.name + "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return component ? clone.components[source.components.IndexOf(component)] : (Object)clone;
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			return GameObject.scene.SelectMany(go => go.components).Where(type.IsInstanceOfType).ToArray();
		}
	}

	public sealed class GameObject : Object
	{
		// Every object of the scene, children included, in the order that they were made.
		public static List<GameObject> scene = new List<GameObject>();
		public List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			scene.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public Component GetComponent(Type type)
		{
			return components.FirstOrDefault(type.IsInstanceOfType);
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		// By name, or by a path "a/b/c" down the hierarchy.
		public static GameObject Find(string name)
		{
			return scene.FirstOrDefault(go => go.path() == name || go.path().EndsWith("/" + name));
		}

		string path()
		{
			return transform.parent ? transform.parent.gameObject.path() + "/" + name : name;
		}

		internal GameObject copy(Transform parent)
		{
			GameObject go = new GameObject(name);
			go.components = components.Select(c => c.copy(go)).ToList();
			go.transform.children = new List<Transform>();
			go.transform.parent = parent;
			foreach (Transform child in transform.children)
				child.gameObject.copy(go.transform);
			return go;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }

		public Component GetComponent(Type type)
		{
			return gameObject.GetComponent(type);
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		internal Component copy(GameObject go)
		{
			Component component = (Component)MemberwiseClone();
			component.gameObject = go;
			return component;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public List<Transform> children = new List<Transform>();
		Transform parentTransform;

		// Keeps the local position and rotation.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value)
					value.children.Add(this);
			}
		}

		public Vector3 position
		{
			get { return parent ? parent.position + parent.rotation * localPosition : localPosition; }
			set { localPosition = parent ? Quaternion.Inverse(parent.rotation) * (value - parent.position) : value; }
		}

		public Quaternion rotation
		{
			get { return parent ? parent.rotation * localRotation : localRotation; }
			set { localRotation = parent ? Quaternion.Inverse(parent.rotation) * value : value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		public Vector3 right { get { return rotation * new Vector3(1, 0, 0); } }

		public void Rotate(Vector3 eulerAngles)
		{
			localRotation = localRotation * Quaternion.Euler(eulerAngles.x, eulerAngles.y, eulerAngles.z);
		}

		public Vector3 TransformDirection(Vector3 direction)
		{
			return rotation * direction;
		}
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main { get { return (Camera)FindObjectsOfType(typeof(Camera)).FirstOrDefault(); } }

		// A plain orthographic projection: orthographicSize world units above and below the
		// camera's position fill the screen's height.
		public Vector3 WorldToScreenPoint(Vector3 point)
		{
			float pixels = Screen.height / (2 * orthographicSize);
			Vector3 d = point - transform.position;
			return new Vector3(Screen.width / 2f + d.x * pixels, Screen.height / 2f + d.y * pixels, d.z);
		}
	}

	public static class Resources
	{
		// The prefabs that the scene registers, by name.
		public static Dictionary<string, Object> prefabs = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			return prefabs.GetValueOrDefault(path);
		}
	}
}
