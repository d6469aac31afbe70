// Stand-in for the Unity engine (UnityEngine): Object, GameObject, Component, Behaviour,
// MonoBehaviour and Transform, with only the members that the game's scripts call. Written from
// those calls; not Unity's code.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destruido;

        public static void Destroy(Object obj, float t = 0f) => Motor.Destruir(obj, t);

        public static T Instantiate<T>(T original) where T : Object => Motor.Clonar(original, null, null);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => Motor.Clonar(original, null, parent);
        /// <summary>
        /// The rotation argument is ignored here, whereas Unity's Instantiate gives the clone that
        /// rotation.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => Motor.Clonar(original, position, null);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object => Motor.Clonar(original, position, parent);

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNulo = a is null || a.destruido, bNulo = b is null || b.destruido;
            return aNulo || bNulo ? aNulo && bNulo : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object otro) => (otro is null || otro is Object) && this == (Object)otro;

        public override int GetHashCode() => base.GetHashCode();
    }

    public sealed class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        internal readonly List<Component> componentes = new List<Component>();
        internal bool activo = true, prefab;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            componentes.Add(transform);
            Motor.objetos.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf => activo;
        public bool activeInHierarchy => activo && !prefab && !destruido && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            activo = value;
            Motor.Despertar(this);
        }

        public bool CompareTag(string t) => tag == t;

        public T AddComponent<T>() where T : Component, new() => (T)Agregar(new T());

        internal Component Agregar(Component componente)
        {
            componente.gameObject = this;
            componentes.Add(componente);
            Motor.Despertar(this);
            return componente;
        }

        public T GetComponent<T>() => componentes.OfType<T>().FirstOrDefault();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }

        public bool CompareTag(string t) => gameObject.CompareTag(t);
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponents<T>() => gameObject.componentes.OfType<T>().ToArray();

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t is not null; t = t.parent)
            {
                T c = t.GetComponent<T>();
                if (c != null) return c;
            }
            return default;
        }

        public T GetComponentInChildren<T>()
        {
            T c = GetComponent<T>();
            if (c != null) return c;
            foreach (Transform hijo in transform.hijos)
            {
                c = hijo.GetComponentInChildren<T>();
                if (c != null) return c;
            }
            return default;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool despierto, iniciado;
        internal readonly List<IEnumerator> corrutinas = new List<IEnumerator>();

        public void Invoke(string methodName, float time) => Motor.invocaciones.Add((this, methodName, Time.time + time));
        public void CancelInvoke() => Motor.invocaciones.RemoveAll(i => ReferenceEquals(i.comportamiento, this));
        public void CancelInvoke(string methodName) => Motor.invocaciones.RemoveAll(i => ReferenceEquals(i.comportamiento, this) && i.metodo == methodName);

        // Runs to the first yield at once, then resumes once a frame after Update.
        public void StartCoroutine(IEnumerator routine)
        {
            // Each later step runs one frame after the last, whatever the routine yields, so a
            // WaitForSeconds does not delay it as it does in Unity. No Coroutine handle is
            // returned either.
            if (routine.MoveNext()) corrutinas.Add(routine);
        }

        public void StopAllCoroutines() => corrutinas.Clear();
    }

    public sealed class Transform : Component
    {
        Transform padre;
        internal readonly List<Transform> hijos = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion rotation = Quaternion.identity;

        /// <summary>
        /// Only the parents' positions are added up; Unity's world position also applies their
        /// rotation and scale.
        /// </summary>
        public Vector3 position
        {
            get => padre is null ? localPosition : padre.position + localPosition;
            set => localPosition = padre is null ? value : value - padre.position;
        }

        public Transform parent { get => padre; set => SetParent(value); }

        // Keeps the world position, as Unity does.
        public void SetParent(Transform p)
        {
            Vector3 mundo = position;
            Colgar(p);
            position = mundo;
        }

        internal void Colgar(Transform p)
        {
            padre?.hijos.Remove(this);
            padre = p;
            p?.hijos.Add(this);
        }
    }
}
