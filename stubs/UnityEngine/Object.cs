// Stand-in for the Unity engine: objects, components and the hierarchy. UnityPlayer runs them.
using System.Collections;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed, kept;

		// As in Unity, a destroyed object counts as false.
		public static implicit operator bool (Object o) => o is not null && !o.destroyed;

		public static void Destroy (GameObject obj) => UnityPlayer.destroyQueue.Add (obj);

		public static void DestroyImmediate (GameObject obj) => UnityPlayer.DestroyNow (obj);

		public static void DontDestroyOnLoad (Object target) => target.kept = true;

		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation)
		{
			// Unlike Unity's, this copy has no children, tag or active state, and its components
			// are shallow clones.
			var copy = new GameObject (original.name + "(Clone)");
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var c in original.components.Skip (1)) {
				var clone = (Component)c.MemberwiseClone ();
				clone.awoken = clone.started = false;
				copy.Add (clone);
			}
			return copy;
		}

		public static T FindObjectOfType<T> () where T : Component
			=> UnityPlayer.objects.Where (g => g.activeInHierarchy).Select (g => g.GetComponent<T> ()).FirstOrDefault (c => c != null);
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new ();
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }
		public GameObject gameObject => this;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public GameObject () : this ("New Game Object") { }

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform ();
			Add (transform);
			UnityPlayer.objects.Add (this);
		}

		public void SetActive (bool value) => activeSelf = value;

		public bool CompareTag (string tag) => this.tag == tag;

		public T AddComponent<T> () where T : Component, new ()
		{
			var c = new T ();
			Add (c);
			return c;
		}

		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();

		public T[] GetComponents<T> () => components.OfType<T> ().ToArray ();

		public static GameObject Find (string name) => UnityPlayer.objects.FirstOrDefault (g => g.name == name && g.activeInHierarchy);

		internal void Add (Component c)
		{
			c.gameObject = this;
			components.Add (c);
			// A scene's objects wake once the whole scene is made.
			if (!UnityPlayer.building && activeInHierarchy)
				UnityPlayer.Wake (c);
		}
	}

	public class Component : Object
	{
		internal bool awoken, started;
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public T GetComponent<T> () => gameObject.GetComponent<T> ();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine (IEnumerator routine) => UnityPlayer.Step (new UnityPlayer.Routine { owner = this, steps = routine });

		public void Invoke (string methodName, float time) => StartCoroutine (InvokeLater (methodName, time));

		IEnumerator InvokeLater (string methodName, float time)
		{
			yield return new WaitForSeconds (time);
			UnityPlayer.Send (this, methodName);
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new ();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		public Transform parent {
			get => parentTransform;
			// Unlike Unity, which keeps the world position when parent is set, this keeps
			// localPosition.
			set {
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
			}
		}

		public Vector3 position {
			get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
			set => localPosition = parent == null ? value : Quaternion.Inverse (parent.rotation) * (value - parent.position);
		}

		public Quaternion rotation {
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : Quaternion.Inverse (parent.rotation) * value;
		}

		public Transform GetChild (int index) => children [index];

		public void LookAt (Transform target) => rotation = Quaternion.LookRotation (target.position - position);
	}
}
