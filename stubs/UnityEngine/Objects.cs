// Stand-in for the engine's objects: the scene's GameObjects, their components and transforms.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }
		
		/// <summary>
		/// Takes effect at the end of the frame, children with their parent.
		/// </summary>
		public static void Destroy(Object obj) {
			GameObject go = obj as GameObject;
			if(go != null) Application.destroys.Add(go);
		}
		
		/// <summary>
		/// Copies the object, its children and components; a field that points inside the copied
		/// hierarchy is pointed at the copy. The copy is active.
		/// </summary>
		public static Object Instantiate(Object original) {
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			List<Component> cloned = new List<Component>();
			GameObject copy = ((GameObject)original).Copy(copies, cloned);
			foreach(Component c in cloned) {
				for(Type t = c.GetType(); t != typeof(Component); t = t.BaseType) {
					foreach(FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						Object v = f.GetValue(c) as Object;
						if(v != null && copies.ContainsKey(v)) f.SetValue(c, copies[v]);
					}
				}
			}
			copy.active = true;
			return copy;
		}
		
		public static void DontDestroyOnLoad(Object target) {
			((GameObject)target).kept = true;
		}
		
		/// <summary>
		/// The components of that type on live objects, in scene order.
		/// </summary>
		public static Object[] FindObjectsOfType(Type type) {
			return GameObject.scene.Where(g => g.live).SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();
		}
	}
	
	public class Component : Object {
		internal GameObject go;
		
		public GameObject gameObject {
			get { return go; }
		}
		
		public Transform transform {
			get { return go.transform; }
		}
		
		public GUIText guiText {
			get { return go.guiText; }
		}
		
		public override string name {
			get { return go.name; }
			set { go.name = value; }
		}
		
		public Component GetComponent(string type) {
			return go.GetComponent(type);
		}
		
		public Component[] GetComponentsInChildren(Type type) {
			return go.GetComponentsInChildren(type);
		}
		
		internal Component Clone() {
			return (Component)MemberwiseClone();
		}
	}
	
	public class Behaviour : Component {
		public bool enabled = true;
	}
	
	public class MonoBehaviour : Behaviour {
		internal bool awoken;
		internal bool started;
		
		/// <summary>
		/// Calls the script's method of that name, private or public; a missing one is skipped.
		/// An exception is logged and the frame goes on, as in the engine.
		/// </summary>
		internal void Send(string message) {
			MethodInfo m = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if(m == null || m.GetParameters().Length > 0) return;
			try {
				m.Invoke(this, null);
			}
			catch(TargetInvocationException e) {
				Console.Error.WriteLine(e.InnerException);
			}
		}
	}
	
	public sealed class GameObject : Object {
		internal static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		internal bool kept;
		internal bool destroyed;
		public bool active = true;
		public Transform transform { get; private set; }
		
		public GameObject() : this("New Game Object") {
		}
		
		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}
		
		/// <summary>
		/// Live while it and all its parents are active and it is not destroyed.
		/// </summary>
		internal bool live {
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.live); }
		}
		
		public GUIText guiText {
			get { return GetComponent("GUIText") as GUIText; }
		}
		
		public static GameObject Find(string name) {
			return scene.FirstOrDefault(g => g.live && g.name == name);
		}
		
		public T AddComponent<T>() where T : Component {
			return (T)AddComponent(typeof(T));
		}
		
		public Component AddComponent(string className) {
			return AddComponent(Type.GetType("UnityEngine." + className));
		}
		
		Component AddComponent(Type type) {
			Component c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			components.Add(c);
			return c;
		}
		
		public Component GetComponent(string type) {
			return components.Find(c => c.GetType().Name == type);
		}
		
		/// <summary>
		/// The object's own component first, then its live descendants', depth first.
		/// </summary>
		public Component[] GetComponentsInChildren(Type type) {
			List<Component> list = new List<Component>(components.Where(type.IsInstanceOfType));
			foreach(Transform child in transform.children) {
				if(child.gameObject.active && !child.gameObject.destroyed) list.AddRange(child.gameObject.GetComponentsInChildren(type));
			}
			return list.ToArray();
		}
		
		/// <summary>
		/// Sends a message to every script on this object.
		/// </summary>
		public void SendMessage(string message) {
			foreach(MonoBehaviour b in components.OfType<MonoBehaviour>().ToList()) b.Send(message);
		}
		
		internal GameObject Copy(Dictionary<Object, Object> copies, List<Component> cloned) {
			GameObject copy = new GameObject(name);
			copy.active = active;
			copies[this] = copy;
			copies[transform] = copy.transform;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			copy.transform.localScale = transform.localScale;
			foreach(Component c in components) {
				if(c == transform) continue;
				Component clone = c.Clone();
				clone.go = copy;
				copy.components.Add(clone);
				copies[c] = clone;
				cloned.Add(clone);
			}
			foreach(Transform child in transform.children) child.gameObject.Copy(copies, cloned).transform.Attach(copy.transform);
			return copy;
		}
		
		internal void Remove() {
			destroyed = true;
			scene.Remove(this);
			foreach(Transform child in transform.children) child.gameObject.Remove();
		}
	}
	
	/// <summary>
	/// World position is the parent's position + the parent's rotation × (the parent's scale × local).
	/// </summary>
	public class Transform : Component {
		private Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		
		/// <summary>
		/// Setting it keeps the world position and rotation.
		/// </summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				Attach(value);
				position = p;
				rotation = r;
			}
		}
		
		internal void Attach(Transform value) {
			if(parentTransform != null) parentTransform.children.Remove(this);
			parentTransform = value;
			if(value != null) value.children.Add(this);
		}
		
		N.Vector3 scale {
			get { return parent == null ? localScale.v : parent.scale * localScale.v; }
		}
		
		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + parent.rotation * new Vector3(parent.scale * localPosition.v); }
			set { localPosition = parent == null ? value : new Vector3(N.Vector3.Transform((value - parent.position).v, N.Quaternion.Inverse(parent.rotation.q)) / parent.scale); }
		}
		
		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : new Quaternion(N.Quaternion.Inverse(parent.rotation.q) * value.q); }
		}
		
		public void LookAt(Vector3 target) {
			rotation = Quaternion.LookRotation(target - position);
		}
		
		/// <summary>
		/// Degrees about the transform's own axes.
		/// </summary>
		public void Rotate(float x, float y, float z) {
			localRotation = localRotation * Quaternion.Euler(x, y, z);
		}
	}
}
