// Stand-in for the Unity engine's player loop and editor: the host side that the start and the
// tests drive. It holds the scene's objects, runs frames in Unity's order, moves the bodies, reports
// overlaps, feeds mouse and axis input, sets inspector fields and loads scenes. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.AI;

namespace UnityEngine
{
    public static class Motor
    {
        internal static readonly List<GameObject> objetos = new List<GameObject>();
        internal static readonly List<(MonoBehaviour comportamiento, string metodo, float hora)> invocaciones = new List<(MonoBehaviour, string, float)>();
        internal static readonly Dictionary<int, Action> escenas = new Dictionary<int, Action>();
        static readonly List<(Object objeto, float hora)> porDestruir = new List<(Object, float)>();
        static HashSet<(Collider2D, Collider2D)> contactos = new HashSet<(Collider2D, Collider2D)>();
        static readonly Dictionary<(Type, string), MethodInfo> metodos = new Dictionary<(Type, string), MethodInfo>();
        static double reloj, relojFijo;
        const BindingFlags Todos = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        /// <summary>Set by Application.Quit.</summary>
        public static bool Cerrado { get; internal set; }

        /// <summary>Registers the builder of the scene at a build index, for SceneManager.LoadScene.</summary>
        public static void Escena(int indice, Action constructor) => escenas[indice] = constructor;

        /// <summary>Destroys every object of the current scene, then builds the next one.</summary>
        public static void Cargar(Action constructor)
        {
            foreach (GameObject o in objetos.ToList()) Marcar(o);
            objetos.Clear();
            invocaciones.Clear();
            porDestruir.Clear();
            contactos.Clear();
            constructor();
        }

        /// <summary>A prefab: an object outside the scene, which only Instantiate brings in.</summary>
        public static GameObject Prefab(string nombre) => new GameObject(nombre) { prefab = true };

        /// <summary>The inspector's part: sets a field, private ones included, by name.</summary>
        public static void Campo(object objeto, string nombre, object valor)
        {
            for (Type t = objeto.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo campo = t.GetField(nombre, Todos);
                if (campo != null)
                {
                    campo.SetValue(objeto, valor);
                    return;
                }
            }
            throw new MissingFieldException(objeto.GetType().Name, nombre);
        }

        /// <summary>The components of type T on the scene's active objects.</summary>
        public static List<T> Buscar<T>() => objetos.Where(o => o.activeInHierarchy).SelectMany(o => o.componentes.OfType<T>()).ToList();

        public static void Raton(float x, float y) => Input.mousePosition = new Vector3(x, y, 0);
        public static void Presionar() => Input.boton = Input.botonAbajo = true;
        public static void Soltar() => Input.boton = false;
        public static void Eje(string nombre, float valor) => Input.ejes[nombre] = valor;

        /// <summary>Runs frames of 1/60 s for the given time.</summary>
        public static void Esperar(float segundos)
        {
            for (int i = 0; i < Math.Max(1, (int)Math.Round(segundos * 60)); i++) Cuadro(1 / 60f);
        }

        /// <summary>
        /// Unity's LateUpdate, OnEnable and OnDisable are never sent, either by this loop or by
        /// Despertar, which only sends Awake.
        /// </summary>
        static void Cuadro(float dt)
        {
            reloj += dt;
            Time.time = (float)reloj;
            Time.deltaTime = dt;
            Difundir("Start", b => !b.iniciado && (b.iniciado = true));
            while (relojFijo + Time.fixedDeltaTime <= reloj + 1e-6)
            {
                relojFijo += Time.fixedDeltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                Difundir("FixedUpdate", b => b.iniciado);
                PasoFisico();
                Time.deltaTime = dt;
            }
            if (Input.botonAbajo && Buscar<Camera>().FirstOrDefault() is Camera camara)
            {
                Collider2D bajoRaton = Physics2D.Raycast(camara.ScreenToWorldPoint(Input.mousePosition), Vector2.zero).collider;
                if (bajoRaton != null) Mensaje(bajoRaton.gameObject, "OnMouseDown", null);
            }
            Difundir("Update", b => b.iniciado);
            foreach (NavMeshAgent agente in Buscar<NavMeshAgent>()) if (agente.enabled && !agente.destruido) agente.Caminar();
            foreach (var invocacion in invocaciones.Where(i => i.hora <= Time.time + 1e-4f).OrderBy(i => i.hora).ToList())
            {
                invocaciones.Remove(invocacion);
                if (!invocacion.comportamiento.destruido && !Llamar(invocacion.comportamiento, invocacion.metodo, null))
                    Debug.LogError("Trying to Invoke method: " + invocacion.comportamiento.GetType().Name + "." + invocacion.metodo + " couldn't be called.");
            }
            foreach (MonoBehaviour b in objetos.ToList().SelectMany(o => o.componentes.OfType<MonoBehaviour>().ToList()))
            {
                if (!b.gameObject.activeInHierarchy) b.corrutinas.Clear();
                foreach (IEnumerator rutina in b.corrutinas.ToList())
                    if (b.corrutinas.Contains(rutina) && !rutina.MoveNext()) b.corrutinas.Remove(rutina);
            }
            Input.botonAbajo = false;
            foreach (var pendiente in porDestruir.Where(p => p.hora <= Time.time + 1e-4f).ToList())
            {
                porDestruir.Remove(pendiente);
                Eliminar(pendiente.objeto);
            }
        }

        /// <summary>
        /// Bodies move only by their velocity, with gravity fixed at 9.81 downward times
        /// gravityScale, where Unity reads Physics2D.gravity. Unlike Unity, colliding bodies are
        /// never pushed apart or slowed, and only the Enter messages are sent, never Stay or Exit.
        /// </summary>
        static void PasoFisico()
        {
            foreach (Rigidbody2D cuerpo in Buscar<Rigidbody2D>())
            {
                if (!cuerpo.isKinematic) cuerpo.velocity.y -= 9.81f * cuerpo.gravityScale * Time.fixedDeltaTime;
                cuerpo.transform.position += (Vector3)(cuerpo.velocity * Time.fixedDeltaTime);
            }
            List<Collider2D> colliders = Buscar<Collider2D>().Where(c => c.enabled).ToList();
            var ahora = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    if (a.gameObject != b.gameObject && (a.GetComponent<Rigidbody2D>() != null || b.GetComponent<Rigidbody2D>() != null) && a.Solapa(b))
                        ahora.Add((a, b));
                }
            foreach ((Collider2D a, Collider2D b) in ahora.Where(par => !contactos.Contains(par)).ToList())
            {
                if (a.isTrigger || b.isTrigger)
                {
                    Mensaje(a.gameObject, "OnTriggerEnter2D", b);
                    Mensaje(b.gameObject, "OnTriggerEnter2D", a);
                }
                else
                {
                    Mensaje(a.gameObject, "OnCollisionEnter2D", new Collision2D { collider = b, gameObject = b.gameObject });
                    Mensaje(b.gameObject, "OnCollisionEnter2D", new Collision2D { collider = a, gameObject = a.gameObject });
                }
            }
            contactos = ahora;
        }

        static void Difundir(string mensaje, Func<MonoBehaviour, bool> filtro)
        {
            foreach (GameObject o in objetos.ToList()) Mensaje(o, mensaje, null, filtro);
        }

        // Sends a message to the object's enabled behaviours, while it is active, that pass the filter.
        static void Mensaje(GameObject o, string mensaje, object argumento, Func<MonoBehaviour, bool> filtro = null)
        {
            foreach (MonoBehaviour b in o.componentes.OfType<MonoBehaviour>().ToList())
                if (o.activeInHierarchy && b.enabled && !b.destruido && (filtro == null || filtro(b))) Llamar(b, mensaje, argumento);
        }

        // Finds the method on the most derived class that declares it, private ones included. An
        // exception is printed, as Unity logs it, and the frame goes on.
        static bool Llamar(MonoBehaviour b, string nombre, object argumento)
        {
            Type tipo = b.GetType();
            if (!metodos.TryGetValue((tipo, nombre), out MethodInfo metodo))
            {
                for (Type t = tipo; metodo == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    metodo = t.GetMethods(Todos).FirstOrDefault(m => m.Name == nombre);
                metodos[(tipo, nombre)] = metodo;
            }
            if (metodo == null) return false;
            try
            {
                metodo.Invoke(b, metodo.GetParameters().Length == 0 ? null : new[] { argumento });
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException);
            }
            return true;
        }

        // Awake, once, for the behaviours that have just become active.
        internal static void Despertar(GameObject o)
        {
            if (!o.activeInHierarchy) return;
            foreach (MonoBehaviour b in o.componentes.OfType<MonoBehaviour>().Where(b => !b.despierto).ToList())
            {
                b.despierto = true;
                Llamar(b, "Awake", null);
            }
            foreach (Transform hijo in o.transform.hijos.ToList()) Despertar(hijo.gameObject);
        }

        internal static void Destruir(Object objeto, float t) => porDestruir.Add((objeto, Time.time + t));

        static void Eliminar(Object objeto)
        {
            if (objeto is null || objeto.destruido) return;
            if (objeto is Component componente)
            {
                componente.destruido = true;
                componente.gameObject.componentes.Remove(componente);
                return;
            }
            GameObject o = (GameObject)objeto;
            o.transform.Colgar(null);
            Marcar(o);
        }

        /// <summary>
        /// No OnDestroy is sent here, whether the object goes by Destroy or by Cargar; Unity calls
        /// OnDestroy on the behaviours of a destroyed object that had been active.
        /// </summary>
        static void Marcar(GameObject o)
        {
            o.destruido = true;
            objetos.Remove(o);
            foreach (Component c in o.componentes) c.destruido = true;
            foreach (Transform hijo in o.transform.hijos.ToList()) Marcar(hijo.gameObject);
        }

        // Clones the object with its children and components; references to the original's own
        // parts point at the clone's. Like Unity, it copies the public and [SerializeField] fields.
        internal static T Clonar<T>(T original, Vector3? posicion, Transform padre) where T : Object
        {
            GameObject raiz = original as GameObject ?? ((Component)(Object)original).gameObject;
            var copias = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copia = Copiar(raiz, copias);
            foreach (var par in copias.ToList())
                if (par.Key is Component c) CopiarCampos(c, (Component)par.Value, copias);
                else ((GameObject)par.Value).prefab = false;
            copia.transform.Colgar(padre);
            if (posicion.HasValue) copia.transform.position = posicion.Value;
            Despertar(copia);
            return (T)copias[original];
        }

        static GameObject Copiar(GameObject original, Dictionary<Object, Object> copias)
        {
            // Held out of the scene, with no Awake, until its fields are copied.
            var copia = new GameObject(original.name + "(Clone)") { tag = original.tag, activo = original.activo, prefab = true };
            copias[original] = copia;
            copias[original.transform] = copia.transform;
            foreach (Component c in original.componentes.Where(c => c is not Transform))
                copias[c] = copia.Agregar((Component)Activator.CreateInstance(c.GetType()));
            foreach (Transform hijo in original.transform.hijos) Copiar(hijo.gameObject, copias).transform.Colgar(copia.transform);
            return copia;
        }

        /// <summary>
        /// Values other than Object references and Object arrays are set as they are, so a public
        /// List or plain class field is shared by the original and the clone. Unity's Instantiate
        /// gives the clone its own copy of serialized lists and classes.
        /// </summary>
        static void CopiarCampos(Component original, Component copia, Dictionary<Object, Object> copias)
        {
            for (Type t = original.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo campo in t.GetFields(Todos))
                {
                    if (campo.IsInitOnly || !(campo.IsPublic || campo.IsDefined(typeof(SerializeField)))) continue;
                    object valor = campo.GetValue(original);
                    if (valor is Object o && copias.TryGetValue(o, out Object propia)) valor = propia;
                    else if (valor is Object[] lista)
                    {
                        Array nueva = Array.CreateInstance(lista.GetType().GetElementType(), lista.Length);
                        for (int i = 0; i < lista.Length; i++)
                            nueva.SetValue(lista[i] is not null && copias.TryGetValue(lista[i], out Object p) ? p : lista[i], i);
                        valor = nueva;
                    }
                    campo.SetValue(copia, valor);
                }
        }
    }
}
