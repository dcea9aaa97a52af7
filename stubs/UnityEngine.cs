// Stand-in for the Unity engine (UnityEngine.dll): a plain replacement that lets the game scripts
// run outside Unity, not Unity's own code. It keeps the objects, their components and hierarchy,
// and the members the scripts call; nothing is rendered. The host drives it through Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum DepthTextureMode { None = 0, Depth = 1, DepthNormals = 2 }
	public enum RenderingPath { UsePlayerSettings = -1, Forward = 1, DeferredLighting = 2 }
	public enum LightShadows { None = 0, Hard = 1 }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}

	public class MissingReferenceException : Exception
	{
		public MissingReferenceException(string message) : base(message) { }
	}

	public class Object
	{
		public string name;
		internal bool destroyed;

		/// <summary>False for a missing object and for one that has been destroyed, as in Unity.</summary>
		public static implicit operator bool(Object exists) { return !ReferenceEquals(exists, null) && !exists.destroyed; }

		/// <summary>
		/// Copies a GameObject with its children and components. Public fields of scripts and the
		/// state of engine components are copied; references into the copied hierarchy point at the
		/// copies. The copy is a root object named "…(Clone)".
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<object, object> map = new Dictionary<object, object>();
			GameObject copy = CloneTree(source, null, map);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (KeyValuePair<object, object> pair in new List<KeyValuePair<object, object>>(map))
			{
				if (pair.Key is Component && !(pair.Key is Transform))
					((Component)pair.Key).CopyTo((Component)pair.Value, value => Remap(value, map));
			}
			return (Object)map[original];
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<object, object> map)
		{
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.SetActive(source.activeSelf);
			copy.transform.Attach(parent);
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component component in source.components)
			{
				if (!(component is Transform))
					map[component] = copy.Attach((Component)Activator.CreateInstance(component.GetType(), true));
			}
			foreach (Transform child in source.transform.children)
				CloneTree(child.gameObject, copy.transform, map);
			return copy;
		}

		static object Remap(object value, Dictionary<object, object> map)
		{
			object mapped;
			if (value is Object && map.TryGetValue(value, out mapped))
				return mapped;
			Array array = value as Array;
			if (array == null)
				return value;
			Array result = (Array)array.Clone();
			if (!array.GetType().GetElementType().IsValueType)
			{
				for (int i = 0; i < array.Length; i++)
					result.SetValue(Remap(array.GetValue(i), map), i);
			}
			return result;
		}

		/// <summary>Destroys the object at the end of the frame, as Unity does.</summary>
		public static void Destroy(Object obj)
		{
			if (obj) Engine.destroyQueue.Add(obj);
		}

		public override string ToString() { return name; }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool active = true;

		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = (Transform)Attach(new Transform());
			Engine.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		/// <summary>Adds the component, and first any component that it requires and lacks.</summary>
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (GetComponent(required.m_Type0) == null)
					AddComponent(required.m_Type0);
			}
			Component component = (Component)Activator.CreateInstance(type, true);
			if (component is MonoBehaviour)
			{
				// Unity's serializer never leaves a public array of a script null.
				foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
				{
					if (field.FieldType.IsArray && field.GetValue(component) == null)
						field.SetValue(component, Array.CreateInstance(field.FieldType.GetElementType(), 0));
				}
			}
			return Attach(component);
		}

		internal Component Attach(Component component)
		{
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public Component GetComponent(Type type)
		{
			foreach (Component component in components)
			{
				if (type.IsInstanceOfType(component)) return component;
			}
			return null;
		}
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public T[] GetComponents<T>() where T : Component
		{
			List<T> found = new List<T>();
			foreach (Component component in components)
			{
				if (component is T) found.Add((T)component);
			}
			return found.ToArray();
		}

		/// <summary>Throws on a destroyed object, as Unity does.</summary>
		public void SetActive(bool value)
		{
			if (destroyed) throw new MissingReferenceException("The object of type 'GameObject' has been destroyed but you are still trying to access it.");
			active = value;
		}
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Light light { get { return GetComponent<Light>(); } }

		/// <summary>Calls the method of that name, private ones too, on every component here.</summary>
		public void SendMessage(string methodName, params object[] args)
		{
			foreach (Component component in components.ToArray())
				Engine.Invoke(component, methodName, args);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Animation animation { get { return gameObject.animation; } }
		public Camera camera { get { return gameObject.camera; } }
		public Light light { get { return gameObject.light; } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public T[] GetComponents<T>() where T : Component { return gameObject.GetComponents<T>(); }

		/// <summary>Instantiate's copy of an engine component: all of its own state.</summary>
		internal virtual void CopyTo(Component copy, Func<object, object> remap)
		{
			for (Type type = GetType(); type != typeof(Component); type = type.BaseType)
			{
				foreach (FieldInfo field in type.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					field.SetValue(copy, remap(field.GetValue(this)));
			}
		}
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour
	{
		/// <summary>Runs the routine up to its first yield now, and the rest on the frame loop.</summary>
		public void StartCoroutine(IEnumerator routine) { Engine.StartCoroutine(this, routine); }

		/// <summary>A script's copy takes its public fields only, as Unity serializes them.</summary>
		internal override void CopyTo(Component copy, Func<object, object> remap)
		{
			foreach (FieldInfo field in GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				if (!typeof(Delegate).IsAssignableFrom(field.FieldType))
					field.SetValue(copy, remap(field.GetValue(this)));
			}
		}
	}

	public class Transform : Component
	{
		Vector3 localPos;
		Quaternion localRot = Quaternion.identity;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
		public Quaternion localRotation { get { return localRot; } set { localRot = value; } }

		public Vector3 position
		{
			get { return parentTransform == null ? localPos : parentTransform.rotation * localPos + parentTransform.position; }
			set { localPos = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position); }
		}
		public Quaternion rotation
		{
			get { return parentTransform == null ? localRot : parentTransform.rotation * localRot; }
			set { localRot = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}
		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		/// <summary>Setting the parent keeps the world position and rotation, as in Unity.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 worldPos = position;
				Quaternion worldRot = rotation;
				Attach(value);
				position = worldPos;
				rotation = worldRot;
			}
		}

		internal void Attach(Transform newParent)
		{
			if (parentTransform != null) parentTransform.children.Remove(this);
			parentTransform = newParent;
			if (newParent != null) newParent.children.Add(this);
		}

		/// <summary>Turns by angle degrees about axis in the object's own space.</summary>
		public void Rotate(Vector3 axis, float angle) { localRot = localRot * Quaternion.AngleAxis(angle, axis); }

		public void LookAt(Transform target) { LookAt(target.position); }
		public void LookAt(Vector3 worldPosition)
		{
			rotation = Quaternion.LookRotation(worldPosition - position, Vector3.up);
		}
	}

	public static class Resources
	{
		/// <summary>Every object of the type, inactive ones and those under an inactive parent too.</summary>
		public static Object[] FindObjectsOfTypeAll(Type type)
		{
			return Engine.objects.FindAll(type.IsInstanceOfType).ToArray();
		}
	}

	public static class Screen
	{
		public static int width { get { return 1024; } }
		public static int height { get { return 768; } }
	}

	public class Camera : Behaviour
	{
		public Rect rect = new Rect(0, 0, 1, 1);
		public RenderingPath renderingPath = RenderingPath.UsePlayerSettings;
		public DepthTextureMode depthTextureMode = DepthTextureMode.None;
		public bool orthographic;
		public float orthographicSize = 5f;
		public float fieldOfView = 60f;

		Rect PixelRect()
		{
			return new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height);
		}

		// Half the view's height and width at distance 1 (perspective) or in all (orthographic).
		void HalfExtents(out float halfWidth, out float halfHeight)
		{
			Rect pixels = PixelRect();
			halfHeight = orthographic ? orthographicSize : (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			halfWidth = halfHeight * pixels.width / pixels.height;
		}

		/// <summary>The ray through a screen point, in pixels from the bottom left.</summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			Rect pixels = PixelRect();
			float halfWidth, halfHeight;
			HalfExtents(out halfWidth, out halfHeight);
			float vx = ((position.x - pixels.x) / pixels.width * 2f - 1f) * halfWidth;
			float vy = ((position.y - pixels.y) / pixels.height * 2f - 1f) * halfHeight;
			if (orthographic)
				return new Ray(transform.position + transform.right * vx + transform.up * vy, transform.forward);
			return new Ray(transform.position, transform.forward + transform.right * vx + transform.up * vy);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Rect pixels = PixelRect();
			float halfWidth, halfHeight;
			HalfExtents(out halfWidth, out halfHeight);
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float depth = orthographic ? 1f : local.z;
			return new Vector3(
				pixels.x + (local.x / depth / halfWidth + 1f) * 0.5f * pixels.width,
				pixels.y + (local.y / depth / halfHeight + 1f) * 0.5f * pixels.height,
				local.z);
		}
	}

	public class Light : Behaviour
	{
		public LightShadows shadows = LightShadows.None;
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Material(string contents) { name = contents; }
	}

	public class Renderer : Component
	{
		public Material material;
	}

	public class Collider : Component { }

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = ~4;

		public static bool Raycast(Ray ray, float distance, int layerMask)
		{
			RaycastHit hit;
			return Raycast(ray, out hit, distance, layerMask);
		}

		/// <summary>Casts the ray against the boxes of active objects on the mask's layers.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
		{
			hitInfo = new RaycastHit { distance = float.PositiveInfinity };
			foreach (GameObject go in Engine.objects)
			{
				if ((layerMask & (1 << go.layer)) == 0 || !go.activeInHierarchy) continue;
				foreach (BoxCollider box in go.GetComponents<BoxCollider>())
				{
					float hitDistance = BoxDistance(ray, box);
					if (hitDistance <= distance && hitDistance < hitInfo.distance)
						hitInfo = new RaycastHit { collider = box, distance = hitDistance };
				}
			}
			return hitInfo.collider != null;
		}

		// Slab test in the box's own space; infinity for a miss.
		static float BoxDistance(Ray ray, BoxCollider box)
		{
			Quaternion toLocal = Quaternion.Inverse(box.transform.rotation);
			Vector3 origin = toLocal * (ray.origin - box.transform.position) - box.center;
			Vector3 direction = toLocal * ray.direction;
			float near = 0f, far = float.PositiveInfinity;
			float[] o = { origin.x, origin.y, origin.z };
			float[] d = { direction.x, direction.y, direction.z };
			float[] half = { box.size.x / 2, box.size.y / 2, box.size.z / 2 };
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-8f)
				{
					if (Math.Abs(o[i]) > half[i]) return float.PositiveInfinity;
					continue;
				}
				float t1 = (-half[i] - o[i]) / d[i], t2 = (half[i] - o[i]) / d[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
				if (near > far) return float.PositiveInfinity;
			}
			return near;
		}
	}

	public class AnimationClip : Object
	{
		/// <summary>Seconds; in Unity it comes from the clip's curves, here the host sets it.</summary>
		public float length;
	}

	public class AnimationState
	{
		public AnimationClip clip;
		public float time;
		public float speed = 1f;

		public string name { get { return clip.name; } }
		public float length { get { return clip.length; } }
		public float normalizedTime { get { return time / length; } set { time = value * length; } }
		public float normalizedSpeed { get { return speed / length; } set { speed = value * length; } }
	}

	/// <summary>
	/// Plays clips as time only: a playing state's time runs at its speed, and at either end of
	/// the clip it stops and rewinds, as a clip of wrap mode Once does. There are no poses.
	/// </summary>
	public class Animation : Behaviour
	{
		AnimationClip defaultClip;
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		AnimationState playing;

		public AnimationClip clip
		{
			get { return defaultClip; }
			set
			{
				defaultClip = value;
				if (value != null && !states.ContainsKey(value.name))
					states[value.name] = new AnimationState { clip = value };
			}
		}

		public AnimationState this[string name]
		{
			get { AnimationState state; return states.TryGetValue(name, out state) ? state : null; }
		}

		public bool isPlaying { get { return playing != null; } }

		public bool Play()
		{
			if (defaultClip == null) return false;
			playing = states[defaultClip.name];
			return true;
		}

		/// <summary>Applies the pose at the current time; the stand-in has no poses to apply.</summary>
		public void Sample() { }

		void Update()
		{
			if (playing == null) return;
			playing.time += Time.deltaTime * playing.speed;
			if (playing.time > playing.length || playing.time < 0f)
			{
				playing.time = 0f;
				playing = null;
			}
		}

		internal override void CopyTo(Component copy, Func<object, object> remap)
		{
			Animation target = (Animation)copy;
			target.defaultClip = defaultClip;
			foreach (AnimationState state in states.Values)
			{
				AnimationState twin = new AnimationState { clip = state.clip, time = state.time, speed = state.speed };
				target.states[state.name] = twin;
				if (state == playing) target.playing = twin;
			}
		}
	}

	public static class Time
	{
		public static float time { get { return Engine.frameCount * Engine.FrameTime; } }
		public static float deltaTime { get { return Engine.FrameTime; } }
	}

	public static class Random
	{
		internal static System.Random generator = new System.Random(0);

		/// <summary>An int from min up to, but not including, max.</summary>
		public static int Range(int min, int max) { return max <= min ? min : generator.Next(min, max); }
		public static float Range(float min, float max) { return min + (float)generator.NextDouble() * (max - min); }
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>
	/// The host's side of the stand-in, in Unity's place: the frame loop, at a fixed time step so
	/// that runs repeat. Each frame calls Start once on every active component not yet started,
	/// then Update, the coroutines whose wait is over, LateUpdate, and last the destroys.
	/// </summary>
	public static class Engine
	{
		public const float FrameTime = 1f / 60f;
		public static int frameCount { get; private set; }

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> destroyQueue = new List<Object>();
		static HashSet<Component> started = new HashSet<Component>();
		static List<Routine> routines = new List<Routine>();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public float wakeTime;
			public int frame;
		}

		/// <summary>Empties the world and sets the clock and the random numbers back.</summary>
		public static void Reset()
		{
			objects = new List<GameObject>();
			destroyQueue.Clear();
			started.Clear();
			routines.Clear();
			frameCount = 0;
			Random.generator = new System.Random(0);
			FingerGestures.Reset();
			UIProgressBar.current = null;
		}

		public static void Frame()
		{
			frameCount++;
			List<Component> live = new List<Component>();
			foreach (GameObject go in objects.ToArray())
			{
				if (go.activeInHierarchy) live.AddRange(go.components);
			}
			foreach (Component component in live)
			{
				if (started.Add(component)) Invoke(component, "Start");
			}
			foreach (Component component in live)
			{
				if (Alive(component)) Invoke(component, "Update");
			}
			foreach (Routine routine in routines.ToArray())
			{
				if (!Alive(routine.owner))
					routines.Remove(routine);
				else if (routine.frame < frameCount && Time.time >= routine.wakeTime - 1e-4f)
					Step(routine);
			}
			foreach (Component component in live)
			{
				if (Alive(component)) Invoke(component, "LateUpdate");
			}
			foreach (Object obj in destroyQueue.ToArray())
				DestroyNow(obj);
			destroyQueue.Clear();
		}

		/// <summary>Runs frames until seconds have passed, one frame at the least.</summary>
		public static void Run(float seconds)
		{
			int frames = Math.Max(1, (int)Math.Ceiling(seconds / FrameTime - 1e-3));
			for (int i = 0; i < frames; i++) Frame();
		}

		static bool Alive(Component component)
		{
			return component && component.gameObject && component.gameObject.activeInHierarchy;
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
		{
			Routine routine = new Routine { owner = owner, steps = steps };
			routines.Add(routine);
			Step(routine);
		}

		static void Step(Routine routine)
		{
			if (!routine.steps.MoveNext())
			{
				routines.Remove(routine);
				return;
			}
			WaitForSeconds wait = routine.steps.Current as WaitForSeconds;
			routine.wakeTime = Time.time + (wait == null ? 0f : wait.seconds);
			routine.frame = frameCount;
		}

		static void DestroyNow(Object obj)
		{
			obj.destroyed = true;
			GameObject go = obj as GameObject;
			if (go == null)
			{
				Component component = (Component)obj;
				component.gameObject.components.Remove(component);
				return;
			}
			go.transform.Attach(null);
			foreach (Transform child in go.transform.children.ToArray())
				DestroyNow(child.gameObject);
			foreach (Component component in go.components)
				component.destroyed = true;
			objects.Remove(go);
		}

		/// <summary>Calls a message method by name, private or inherited, as Unity does.</summary>
		internal static void Invoke(Component target, string methodName, params object[] args)
		{
			var key = (target.GetType(), methodName);
			MethodInfo method;
			if (!methods.TryGetValue(key, out method))
			{
				for (Type t = key.Item1; method == null && t != null; t = t.BaseType)
					method = t.GetMethod(methodName, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				methods[key] = method;
			}
			if (method != null)
			{
				try { method.Invoke(target, method.GetParameters().Length == 0 ? null : args); }
				catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
			}
		}
	}
}
