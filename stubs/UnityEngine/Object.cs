// Stand-in for Unity's object model: objects, components and transforms, without an editor or a renderer.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Each GameObject adds itself to Engine.objects when it is built. Finding, copying and
	/// destroying all work on that list, and a component counts as gone together with its object.
	/// </summary>
	public class Object
	{
		public string name;

		internal virtual bool Gone => false;

		public static implicit operator bool(Object o) => o is not null && !o.Gone;

		public static Object Instantiate(Object original)
		{
			Transform t = original is GameObject g ? g.transform : ((Component)original).transform;
			return Instantiate(original, t.position, t.rotation);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = Engine.Clone(source, null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.Wake(copy);
			return original is GameObject ? copy : copy.components[source.components.IndexOf((Component)original)];
		}

		/// <summary>
		/// Casts to GameObject, so passing a component throws InvalidCastException here. Unity's
		/// Destroy removes just that component.
		/// </summary>
		public static void Destroy(Object obj) => Engine.Destroy((GameObject)obj, 0);

		public static void Destroy(Object obj, float t) => Engine.Destroy((GameObject)obj, t);
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true, destroyed;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Engine.objects.Add(this);
		}

		internal override bool Gone => destroyed;
		public bool activeSelf => active;
		internal bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public Collider collider => GetComponent<Collider>();

		public void SetActive(bool value)
		{
			active = value;
			if (value)
				Engine.Wake(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { gameObject = this };
			components.Add(c);
			Engine.Added(c);
			return c;
		}

		public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

		public void SendMessage(string methodName, object value)
		{
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
				Engine.Call(b, methodName, value);
		}

		/// <summary>
		/// Matches the exact name only. Unity also treats a name with slashes as a path through the
		/// hierarchy.
		/// </summary>
		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

		public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public Rigidbody2D rigidbody2D => GetComponent<Rigidbody2D>();
		public AudioSource audio => GetComponent<AudioSource>();
		internal override bool Gone => gameObject.destroyed;

		public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();

		public T[] GetComponents<T>() where T : class => gameObject.components.OfType<T>().ToArray();

		internal virtual Component Copy() => (Component)MemberwiseClone();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void Invoke(string methodName, float time) => Engine.Invoke(this, methodName, time);

		public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

		public static void print(object message) => Debug.Log(message);

		internal override Component Copy()
		{
			MonoBehaviour b = (MonoBehaviour)base.Copy();
			b.awoken = b.started = false;
			return b;
		}
	}

	public class Transform : Component
	{
		internal Vector3 local;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation;

		public Vector3 position
		{
			// Adds only the parent's position and ignores the parent's rotation and scale, which
			// Unity's world position takes into account.
			get => parent == null ? local : parent.position + local;
			set => local = parent == null ? value : value - parent.position;
		}

		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 p = position;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = p;
			}
		}

		public Vector3 right => rotation.Rotate(new Vector3(1, 0, 0));
		public Vector3 up => rotation.Rotate(new Vector3(0, 1, 0));

		public Transform Find(string name) => children.FirstOrDefault(c => c.gameObject.name == name);
	}
}
