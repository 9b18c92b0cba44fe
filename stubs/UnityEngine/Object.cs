// Stand-in for the Unity engine: objects, components and behaviours, as far as the game scripts use them.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		/// <summary>Clones a GameObject, or the GameObject of a component and then gives back the clone's Transform.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = Engine.Clone(original as GameObject ?? ((Component)original).gameObject, position);
			return original is GameObject ? copy : copy.transform;
		}

		public static void Destroy(Object obj)
		{
			if (obj) { Engine.Destroy(obj); }
		}

		public static void DontDestroyOnLoad(Object target)
		{
			(target as GameObject ?? ((Component)target).gameObject).persistent = true;
		}

		/// <summary>False for null and for what was destroyed.</summary>
		public static implicit operator bool(Object obj) => obj is not null && !obj.destroyed;
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		internal bool active = true;
		internal bool persistent;
		internal readonly List<Component> components = new List<Component>();

		public Transform transform { get; }

		/// <summary>A new object joins the scene, as in Unity.</summary>
		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			Attach(component);
			return component;
		}

		internal void Attach(Component component)
		{
			component.gameObject = this;
			components.Add(component);
			Engine.Added(component);
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public Component GetComponent(System.Type type) => components.FirstOrDefault(type.IsInstanceOfType);

		public void SetActive(bool value)
		{
			active = value;
			if (value) { Engine.Wake(this); }
		}

		public static GameObject Find(string name) => Engine.Find(o => o.name == name);

		public static GameObject FindWithTag(string tag) => Engine.Find(o => o.tag == tag);

		public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		public AudioSource audio => GetComponent<AudioSource>();

		internal Component Copy() => (Component)MemberwiseClone();
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public void Translate(float x, float y, float z)
		{
			position = new Vector3(position.x + x, position.y + y, position.z + z);
		}
	}

	/// <summary>Awake, Start, Update, OnGUI, OnTriggerEnter2D and OnTriggerExit2D are found by name and called by the Engine.</summary>
	public class MonoBehaviour : Component
	{
		public void StartCoroutine(IEnumerator routine) => Engine.Run(this, routine);

		public void StartCoroutine(string methodName) => Engine.Run(this, (IEnumerator)Engine.Method(GetType(), methodName).Invoke(this, null));

		public static void print(object message) => System.Console.WriteLine(message);
	}

	/// <summary>Plays nothing: it prints one line that names the object that plays.</summary>
	public class AudioSource : Component
	{
		public float volume = 1f;

		public void Play() => System.Console.WriteLine("[sound] " + name);
	}

	/// <summary>A circle: radius times |localScale.x| in world units.</summary>
	public class Collider2D : Component
	{
		public float radius = 0.5f;
		public bool isTrigger;
	}

	public class SerializeField : System.Attribute
	{
	}

	/// <summary>Holds nothing: the stand-in draws no art.</summary>
	public class GUISkin
	{
	}
}
