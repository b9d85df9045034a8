// Stand-in for Unity's Transform and RectTransform (engine host): ordered children, and positions without rotation
// or scale (world position = parent's position + localPosition).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal Transform padre;
        internal readonly List<Transform> hijos = new List<Transform>();
        [SerializeField] Vector3 posLocal;
        [SerializeField] Vector3 escala = Vector3.one;
        [SerializeField] Vector3 angulos;

        public Vector3 localPosition { get { return posLocal; } set { posLocal = value; } }
        public Vector3 position
        {
            get { return padre is null ? posLocal : padre.position + posLocal; }
            set { posLocal = padre is null ? value : value - padre.position; }
        }
        public Vector3 localScale { get { return escala; } set { escala = value; } }
        public Vector3 eulerAngles { get { return angulos; } set { angulos = value; } }

        public Transform parent { get { return padre; } set { SetParent(value); } }
        public int childCount { get { return hijos.Count; } }
        public Transform GetChild(int index) { return hijos[index]; }
        public int GetSiblingIndex() { return padre is null ? Anfitrion.Raices.IndexOf(gameObject) : padre.hijos.IndexOf(this); }

        public void SetParent(Transform p) { SetParent(p, true); }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (ReferenceEquals(p, padre)) return;
            Vector3 mundo = position;
            bool antes = Anfitrion.Vivo(gameObject);
            if (!(padre is null)) padre.hijos.Remove(this);
            padre = p;
            if (!(p is null)) p.hijos.Add(this);
            // Only the position is kept. Unity's SetParent with worldPositionStays also keeps the
            // world rotation and scale, by changing the local ones.
            if (worldPositionStays) position = mundo;
            Anfitrion.Cambio(gameObject, antes);
        }

        public IEnumerator GetEnumerator() { for (int i = 0; i < hijos.Count; i++) yield return hijos[i]; }
    }

    // rect and sizeDelta are plain values here (nothing is laid out).
    public class RectTransform : Transform
    {
        [SerializeField] Rect mRect;
        [SerializeField] Vector2 mSizeDelta;
        public Rect rect { get { return mRect; } set { mRect = value; } }
        public Vector2 sizeDelta { get { return mSizeDelta; } set { mSizeDelta = value; } }
    }
}
