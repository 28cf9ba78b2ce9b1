// Stands in for Unity's GameObject: a named node holding components (its transform first), active state, and component lookups.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        internal bool asset;   // a prefab asset (or a child of one): not in the scene, gets no messages
        internal bool blank;   // stands for an object a scene or prefab would fill: GetComponent adds what is asked for

        public GameObject(string name) : this(name, false, false) { }
        internal GameObject(string name, bool asset, bool blank)
        {
            this.name = name; this.asset = asset; this.blank = blank;
            // Every object gets a RectTransform, where Unity gives a plain Transform to objects
            // outside UI.
            var t = new RectTransform();
            t.go = this;
            components.Add(t);
            if (!asset) PlayerLoop.liveObjects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => !asset && !destroyed && active && (transform.parentTransform == null || transform.parentTransform.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (value == active) return;
            bool was = activeInHierarchy;
            active = value;
            if (was != activeInHierarchy) PlayerLoop.ActivationChanged(this, !was);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            if (typeof(Transform).IsAssignableFrom(type)) return transform;
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (var need in r.types) if (need != null && !need.IsAbstract && !components.Any(need.IsInstanceOfType)) AddComponent(need);
            var c = (Component)Activator.CreateInstance(type, true);
            c.go = this;
            components.Add(c);
            if (blank) Blank.Fill(c);
            if (activeInHierarchy && c is MonoBehaviour mb) PlayerLoop.Wake(mb);
            return c;
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(Type type)
        {
            foreach (var c in components) if (type.IsInstanceOfType(c)) return c;
            if (blank && !destroyed && typeof(Component).IsAssignableFrom(type) && !type.IsAbstract) return AddComponent(type);
            return null;
        }
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);
        public T GetComponentInChildren<T>(bool includeInactive)
        {
            var found = GetComponentsInChildren<T>(includeInactive);
            if (found.Length > 0) return found[0];
            // If nothing is found, a blank object adds the component to itself, where Unity would
            // return null.
            return blank ? GetComponent<T>() : default;
        }
        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
        public T[] GetComponentsInChildren<T>(bool includeInactive) => Collect(typeof(T), includeInactive).Cast<T>().ToArray();
        internal IEnumerable<Component> Collect(Type type, bool includeInactive)
        {
            if (!includeInactive && !active) yield break;
            foreach (var c in components) if (type.IsInstanceOfType(c)) yield return c;
            foreach (var child in transform.children.ToList())
                foreach (var c in child.gameObject.Collect(type, includeInactive)) yield return c;
        }
        public T GetComponentInParent<T>()
        {
            for (var t = transform; t != null; t = t.parentTransform)
                foreach (var c in t.gameObject.components) if (c is T found) return found;
            return default;
        }
    }
}
