// Stand-in for the Unity engine (UnityEngine): camera, sprites, animator, sound, input, time, log,
// application and scene loading, with only the members that the game's scripts call. No renderer,
// no sound, no animation clips. Written from those calls; not Unity's code.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    // Orthographic, with one fixed size: 1600 × 900 pixels showing 16 × 9 units around its position.
    public class Camera : Behaviour
    {
        const float unidadesPorPixel = 0.01f;
        const int ancho = 1600, alto = 900;

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 centro = transform.position;
            return new Vector3(centro.x + (p.x - ancho / 2f) * unidadesPorPixel, centro.y + (p.y - alto / 2f) * unidadesPorPixel, centro.z + p.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 p) => ScreenToWorldPoint(new Vector3(p.x * ancho, p.y * alto, p.z));
    }

    public class Sprite : Object { }

    public class SpriteRenderer : Behaviour
    {
        public Color color = Color.white;
        public Sprite sprite;
    }

    // Keeps its parameters only; a trigger stays set, since no clip consumes it.
    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> parametros = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => parametros[name] = value;
        public void SetTrigger(string name) => parametros[name] = true;
        public bool GetBool(string name) => parametros.TryGetValue(name, out bool valor) && valor;
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public struct LayerMask { }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public const float fixedDeltaTime = 0.02f;
    }

    public static class Input
    {
        internal static bool boton, botonAbajo;
        internal static readonly Dictionary<string, float> ejes = new Dictionary<string, float>();

        public static Vector3 mousePosition { get; internal set; }
        public static bool GetMouseButton(int button) => button == 0 && boton;
        public static bool GetMouseButtonDown(int button) => button == 0 && botonAbajo;
        public static float GetAxisRaw(string axisName) => ejes.TryGetValue(axisName, out float valor) ? valor : 0;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public static class Application
    {
        public static void Quit() => Motor.Cerrado = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) => Motor.Cargar(Motor.escenas[sceneBuildIndex]);
    }
}
