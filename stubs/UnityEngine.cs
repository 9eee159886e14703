// Stand-in for the Unity engine: nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Unlike Unity, which removes the object at the end of the frame, this stub calls
        /// OnDestroy at once and only deactivates the object, so it stays reachable.
        /// </summary>
        public static void Destroy(GameObject gameObject)
        {
            gameObject.SendMessage("OnDestroy");
            gameObject.SetActive(false);
        }
    }

    public class GameObject : Object
    {
        private List<Component> _components = new();
        public Transform transform;
        public bool activeSelf = true;

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            foreach (Type type in components) AddComponent(type);
        }

        public void SetActive(bool value) => activeSelf = value;
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public T GetComponent<T>() => _components.OfType<T>().FirstOrDefault();
        public void SendMessage(string method) => _components.ForEach(component => component.Call(method));

        /// <summary>
        /// includeInactive is ignored and inactive children are always returned; Unity skips them
        /// when it is false.
        /// </summary>
        public T[] GetComponentsInChildren<T>(bool includeInactive) => _components.OfType<T>().Concat(transform.children.SelectMany(child => child.gameObject.GetComponentsInChildren<T>(includeInactive))).ToArray();

        private Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            _components.Add(component);
            component.gameObject = this;
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        internal void Call(string method) => GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
    }

    public class Transform : Component
    {
        private Transform _parent;
        internal List<Transform> children = new();
        public Vector3 position;
        /// <summary>
        /// Unlike Unity, setting a new parent leaves the transform in the old parent's children.
        /// </summary>
        public Transform parent { get => _parent; set => (_parent = value).children.Add(this); }

        public Transform Find(string path)
        {
            Transform found = this;
            foreach (string name in path.Split('/')) found = found?.children.Find(child => child.gameObject.name == name);
            return found;
        }
    }

    public class MonoBehaviour : Component
    {
        private static float _time;
        private static List<(float time, MonoBehaviour owner, string method)> _invokes = new();

        public void Invoke(string method, float delay) => _invokes.Add((_time + delay, this, method));
        public void CancelInvoke(string method) => _invokes.RemoveAll(invoke => invoke.owner == this && invoke.method == method);

        public static void Advance(float seconds)
        {
            float end = _time + seconds;
            while (_invokes.Any(invoke => invoke.time <= end))
            {
                var due = _invokes.MinBy(invoke => invoke.time);
                _invokes.Remove(due);
                _time = due.time;
                due.owner.Call(due.method);
            }
            _time = end;
        }
    }

    public record struct Vector3(float x, float y, float z);

    public static class Random { public static float Range(float min, float max) => min + System.Random.Shared.NextSingle() * (max - min); }

    public class Font : Object { public Font(string name) => this.name = name; }

    // Missing art: each clip is blank, one second long.
    public class AnimationState { public float length = 1f; }

    public class Animation : Component
    {
        public string playing;
        public void Play(string clip) => playing = clip;
        public AnimationState this[string clip] => new();
    }
}
