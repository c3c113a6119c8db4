// Stand-in for the Unity engine's objects: Object, GameObject, Component, Transform and
// MonoBehaviour, with only the members that the scripts and the host call. Engine.cs sends the
// messages.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>The truth test: an object that exists is true.</summary>
		public static implicit operator bool (Object exists) => !ReferenceEquals (exists, null);

		/// <summary>Keeps the object, a root, when another scene loads.</summary>
		public static void DontDestroyOnLoad (Object target) => Engine.kept.Add (target as GameObject ?? ((Component)target).gameObject);
	}

	public class GameObject : Object
	{
		public readonly Transform transform;
		public bool activeSelf { get; private set; } = true;
		internal readonly List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add (this);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public T AddComponent<T> () where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add (c);
			return c;
		}

		public void SetActive (bool value)
		{
			bool was = activeInHierarchy;
			activeSelf = value;
			if (was != activeInHierarchy)
				Engine.Activate (this, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public new string name => gameObject.name;
	}

	/// <summary>Position is the parent's position plus localPosition; no rotation or scale moves it.</summary>
	public class Transform : Component
	{
		public Vector3 localPosition;
		Vector3 angles;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();

		public Vector3 position {
			get => (parent == null ? Vector3.zero : parent.position) + localPosition;
			set => localPosition = value - (parent == null ? Vector3.zero : parent.position);
		}

		/// <summary>Read back in 0 to 360 degrees, as the engine does.</summary>
		public Vector3 localEulerAngles {
			get => angles;
			set => angles = new Vector3 ((value.x % 360 + 360) % 360, (value.y % 360 + 360) % 360, (value.z % 360 + 360) % 360);
		}

		public Transform parent {
			get => parentTransform;
			set {
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
			}
		}

		public int childCount => children.Count;
		public Transform GetChild (int index) => children [index];
		public void Translate (Vector3 translation) => localPosition += translation;
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;

		/// <summary>Runs to the first yield; the rest resumes at the end of each frame.</summary>
		public void StartCoroutine (IEnumerator routine) => Engine.Resume (this, routine);

		/// <summary>Calls the named method after that many scaled seconds.</summary>
		public void Invoke (string methodName, float time) => Engine.invokes.Add ((this, methodName, time));
	}

	public class SerializeField : Attribute
	{
	}

	public class WaitForEndOfFrame
	{
	}

	public class AsyncOperation
	{
		public bool allowSceneActivation = true;
		internal int scene;
	}
}
