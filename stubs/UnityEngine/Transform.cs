// Stands in for Unity's Transform and RectTransform: the parent/child tree with sibling order, and positions and rect values held as plain values.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;

        public Transform parent { get => parentTransform; set => SetParent(value); }
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public IEnumerator GetEnumerator() => new List<Transform>(children).GetEnumerator();
        public Vector3 position
        {
            // Positions are only summed up the parent chain; unlike Unity, a parent's rotation and
            // scale never enter into position.
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }

        public void SetParent(Transform p) => SetParent(p, true);
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == parentTransform) return;
            for (var a = p; a != null; a = a.parentTransform) if (a == this) throw new InvalidOperationException("A transform can't be its own ancestor");
            var g = gameObject;
            bool was = g.activeInHierarchy;
            var world = position;
            parentTransform?.children.Remove(this);
            parentTransform = p;
            p?.children.Add(this);
            if (worldPositionStays) position = world;
            if (was != g.activeInHierarchy) PlayerLoop.ActivationChanged(g, !was);
        }
        public void SetAsFirstSibling() => SetSiblingIndex(0);
        public void SetAsLastSibling() => SetSiblingIndex(int.MaxValue);
        /// <summary>
        /// Every root reports index 0 and SetSiblingIndex leaves roots where they are, unlike
        /// Unity, where root objects have an order in the scene that can be read and changed.
        /// </summary>
        public int GetSiblingIndex() => parentTransform == null ? 0 : parentTransform.children.IndexOf(this);
        public void SetSiblingIndex(int index)
        {
            if (parentTransform == null) return;
            var list = parentTransform.children;
            list.Remove(this);
            list.Insert(Math.Max(0, Math.Min(index, list.Count)), this);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchorMin = new Vector2(0.5f, 0.5f), anchorMax = new Vector2(0.5f, 0.5f), pivot = new Vector2(0.5f, 0.5f);
        public Vector2 sizeDelta = new Vector2(100, 100), anchoredPosition;

        public Vector2 offsetMin
        {
            get => new Vector2(anchoredPosition.x - sizeDelta.x * pivot.x, anchoredPosition.y - sizeDelta.y * pivot.y);
            set { var d = value - offsetMin; sizeDelta -= d; anchoredPosition += new Vector2(d.x * (1 - pivot.x), d.y * (1 - pivot.y)); }
        }
        public Vector2 offsetMax
        {
            get => new Vector2(anchoredPosition.x + sizeDelta.x * (1 - pivot.x), anchoredPosition.y + sizeDelta.y * (1 - pivot.y));
            set { var d = value - offsetMax; sizeDelta += d; anchoredPosition += new Vector2(d.x * pivot.x, d.y * pivot.y); }
        }
        // The size follows the parent's size where the anchors are apart; the top of the tree has the screen's size.
        public Rect rect
        {
            get
            {
                var ps = parentTransform is RectTransform p ? p.rect.size : new Vector2(Screen.width, Screen.height);
                float w = ps.x * (anchorMax.x - anchorMin.x) + sizeDelta.x, h = ps.y * (anchorMax.y - anchorMin.y) + sizeDelta.y;
                return new Rect(-pivot.x * w, -pivot.y * h, w, h);
            }
        }
        public void GetWorldCorners(Vector3[] corners)
        {
            var r = rect; var p = position;
            corners[0] = new Vector3(p.x + r.xMin, p.y + r.yMin); corners[1] = new Vector3(p.x + r.xMin, p.y + r.yMax);
            corners[2] = new Vector3(p.x + r.xMax, p.y + r.yMax); corners[3] = new Vector3(p.x + r.xMax, p.y + r.yMin);
        }
    }
}
