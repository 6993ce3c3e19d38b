// Stand-in for the Unity engine, which no registry serves. It has no renderer, no sound and no
// physics engine: it keeps the scene's objects, sends the scripts' messages frame by frame, moves
// rigidbodies under gravity, finds trigger overlaps of boxes and records what GUI calls draw.
// Only the members that the scripts call, plus Engine, with which a host builds scenes and runs frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
  public struct Vector3
  {
    public float x, y, z;

    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

    public static Vector3 zero => new Vector3(0, 0, 0);
    public static Vector3 left => new Vector3(-1, 0, 0);
    public static Vector3 right => new Vector3(1, 0, 0);
    public static Vector3 forward => new Vector3(0, 0, 1);
    public float magnitude => (float) Math.Sqrt(x * x + y * y + z * z);
    public Vector3 normalized => magnitude > 1E-05f ? this * (1 / magnitude) : zero;

    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
    public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
  }

  public struct Quaternion
  {
    public float x, y, z, w;

    public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

    public static Quaternion identity => new Quaternion(0, 0, 0, 1);

    // Degrees, applied about z, then x, then y, as Unity does.
    public static Quaternion Euler(float x, float y, float z) => Eje(0, 1, 0, y) * Eje(1, 0, 0, x) * Eje(0, 0, 1, z);

    private static Quaternion Eje(float x, float y, float z, float grados)
    {
      double mitad = grados * Math.PI / 360;
      float s = (float) Math.Sin(mitad);
      return new Quaternion(x * s, y * s, z * s, (float) Math.Cos(mitad));
    }

    internal Quaternion inverse => new Quaternion(-x, -y, -z, w);

    public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
      a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
      a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
      a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
      a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

    public static Vector3 operator *(Quaternion q, Vector3 v)
    {
      Quaternion p = q * new Quaternion(v.x, v.y, v.z, 0) * q.inverse;
      return new Vector3(p.x, p.y, p.z);
    }
  }

  public struct Rect
  {
    public float x, y, width, height;

    public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

    internal bool Contains(float px, float py) => px >= x && px < x + width && py >= y && py < y + height;
  }

  public struct Color
  {
    public float r, g, b, a;

    public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }

    public static Color red => new Color(1, 0, 0);
    public static Color blue => new Color(0, 0, 1);
  }

  public enum ForceMode { Force = 0, Impulse = 1 }

  public static class Mathf
  {
    public static float Floor(float f) => (float) Math.Floor(f);
    public static int Max(int a, int b) => Math.Max(a, b);
  }

  public static class Random
  {
    private static readonly System.Random azar = new System.Random();

    // From min toward max, max excluded, whichever is the larger.
    public static int Range(int min, int max) => min + (int) (azar.NextDouble() * (max - min));

    public static float Range(float min, float max) => min + (float) azar.NextDouble() * (max - min);
  }

  public static class Screen
  {
    /// <summary>
    /// Fixed at 768 by 1024 in this stub, whereas Unity's Screen.width and Screen.height report the
    /// real window or device size.
    /// </summary>
    public static int width => 768;
    public static int height => 1024;
  }

  public static class Time
  {
    public static float timeScale = 1f;
    /// <summary>
    /// In this stub it is always timeScale divided by 60, whereas Unity measures the real length of
    /// the last frame and scales it by timeScale.
    /// </summary>
    public static float deltaTime => timeScale / 60f;
  }

  public static class Input
  {
    // Pixels, y from the bottom of the screen. The host sets it.
    public static Vector3 mousePosition;
    internal static bool pulsado, soltado;

    /// <summary>
    /// The button number is ignored here, unlike Unity, where 0, 1 and 2 are the left, right and
    /// middle buttons.
    /// </summary>
    public static bool GetMouseButtonDown(int button) => pulsado;
    public static bool GetMouseButtonUp(int button) => soltado;
  }

  public static class Debug
  {
    public static void Log(object message) => Console.WriteLine(message);
  }

  public static class PlayerPrefs
  {
    internal static readonly Dictionary<string, int> enteros = new Dictionary<string, int>();

    public static int GetInt(string key, int defaultValue) => enteros.TryGetValue(key, out int valor) ? valor : defaultValue;
    public static void SetInt(string key, int value) => enteros[key] = value;
  }

  public static class Application
  {
    public static string loadedLevelName;
    internal static string nivelPendiente;

    public static void LoadLevel(string name) => nivelPendiente = name;
  }

  // No editor here: gizmos draw nothing.
  public static class Gizmos
  {
    public static Color color;
    public static void DrawLine(Vector3 from, Vector3 to) { }
    public static void DrawSphere(Vector3 center, float radius) { }
  }

  public class GUIStyle
  {
    public string name;
    public Font font;
  }

  public static class GUI
  {
    // What the last frame drew, in order.
    public static readonly List<(string kind, string style, Rect rect, string text)> drawn = new List<(string, string, Rect, string)>();
    internal static bool clicUsado;

    private static void Dibujar(string kind, Rect rect, string text, GUIStyle style) => drawn.Add((kind, style?.name, rect, text));

    public static void Box(Rect position, string text, GUIStyle style) => Dibujar("Box", position, text, style);

    public static void Label(Rect position, string text, GUIStyle style) => Dibujar("Label", position, text, style);

    // True in the frame where a click is released inside it, for the first such button only.
    public static bool Button(Rect position, string text, GUIStyle style)
    {
      Dibujar("Button", position, text, style);
      if (clicUsado || !Input.soltado || !position.Contains(Input.mousePosition.x, Screen.height - Input.mousePosition.y))
        return false;
      clicUsado = true;
      return true;
    }
  }

  public class Object
  {
    public string name;
    internal bool destruido;

    public static implicit operator bool(Object o) => o != null && !o.destruido;

    /// <summary>
    /// The cast makes a Component argument throw here, whereas Unity's Destroy also accepts a
    /// component and removes only that component.
    /// </summary>
    public static void Destroy(Object obj) => Engine.porDestruir.Add((GameObject) obj);

    /// <summary>
    /// The same cast applies, whereas Unity also accepts a component and keeps its whole GameObject
    /// across loads.
    /// </summary>
    public static void DontDestroyOnLoad(Object target) => ((GameObject) target).conservar = true;

    public static Object FindObjectOfType(Type type) =>
      Engine.objects.Where(o => o.active).Select(o => o.GetComponent(type)).FirstOrDefault(c => c != null);

    // Copies a GameObject with its components' fields; the copy joins the scene.
    public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
    {
      GameObject origen = (GameObject) original;
      GameObject copia = new GameObject(origen.name + "(Clone)") { active = origen.active };
      copia.componentes.Clear();
      foreach (Component componente in origen.componentes)
      {
        // MemberwiseClone makes shallow copies, so any field that points into the original object
        // still points there. Unity's Instantiate redirects such references to the matching parts
        // of the copy.
        Component clon = (Component) componente.MemberwiseClone();
        clon.gameObject = copia;
        copia.componentes.Add(clon);
      }
      copia.transform = (Transform) copia.GetComponent(typeof (Transform));
      copia.transform.position = position;
      copia.transform.rotation = rotation;
      foreach (MonoBehaviour comportamiento in copia.componentes.OfType<MonoBehaviour>())
        Engine.Enviar(comportamiento, "Awake");
      return copia;
    }
  }

  public class Font : Object
  {
  }

  public class GameObject : Object
  {
    public bool active = true;
    public Transform transform;
    internal readonly List<Component> componentes = new List<Component>();
    internal bool conservar;

    public GameObject(string name)
    {
      this.name = name;
      transform = AddComponent<Transform>();
      Engine.objects.Add(this);
    }

    // Gives each null public GUIStyle field a style named after the field, as Unity's serializer
    // does, then sends Awake.
    public T AddComponent<T>() where T : Component, new()
    {
      T componente = new T { gameObject = this };
      componentes.Add(componente);
      foreach (FieldInfo campo in typeof (T).GetFields())
      {
        if (campo.FieldType == typeof (GUIStyle) && campo.GetValue(componente) == null)
          campo.SetValue(componente, new GUIStyle { name = campo.Name });
      }
      if (componente is MonoBehaviour comportamiento)
        Engine.Enviar(comportamiento, "Awake");
      return componente;
    }

    public Component GetComponent(Type type) => componentes.FirstOrDefault(type.IsInstanceOfType);
  }

  public class Component : Object
  {
    public GameObject gameObject;

    public Transform transform => gameObject.transform;
    public AudioSource audio => (AudioSource) GetComponent(typeof (AudioSource));

    public Component GetComponent(Type type) => gameObject.GetComponent(type);
  }

  public class Transform : Component
  {
    public Vector3 position;
    public Quaternion rotation = Quaternion.identity;

    public Vector3 forward => rotation * Vector3.forward;
    public Vector3 right => rotation * Vector3.right;

    public Vector3 InverseTransformPoint(Vector3 position) => rotation.inverse * (position - this.position);
  }

  public class MonoBehaviour : Component
  {
    public bool enabled = true;
    internal bool iniciado;
  }

  // No sound device here: Play does nothing.
  public class AudioSource : Component
  {
    public void Play() { }
  }

  public class Rigidbody : Component
  {
    public Vector3 velocity;
    public bool isKinematic;
    internal Vector3 fuerza;

    public void AddForce(Vector3 force, ForceMode mode)
    {
      if (mode == ForceMode.Impulse)
        velocity = velocity + force;
      else
        fuerza = fuerza + force;
    }
  }

  // A box of the given size centred on its transform; every collider is a trigger.
  public class Collider : Component
  {
    public Vector3 size = new Vector3(1, 1, 1);

    /// <summary>
    /// The boxes stay aligned to the axes and ignore rotation, whereas Unity's BoxCollider turns
    /// with its transform.
    /// </summary>
    internal bool Toca(Collider otro)
    {
      Vector3 d = transform.position - otro.transform.position;
      return Math.Abs(d.x) * 2 < size.x + otro.size.x && Math.Abs(d.y) * 2 < size.y + otro.size.y && Math.Abs(d.z) * 2 < size.z + otro.size.z;
    }
  }

  // The host's part: it builds the scenes and runs the frames.
  public static class Engine
  {
    public static readonly List<GameObject> objects = new List<GameObject>();
    internal static readonly List<GameObject> porDestruir = new List<GameObject>();
    private static HashSet<(Collider, Collider)> solapes = new HashSet<(Collider, Collider)>();
    private static Action<string> construirEscena;

    // A new run: nothing kept, no saved ints, time running, then the scene of that name.
    public static void Start(Action<string> builder, string scene)
    {
      objects.ForEach(o => o.conservar = false);
      PlayerPrefs.enteros.Clear();
      Time.timeScale = 1f;
      construirEscena = builder;
      Cargar(scene);
    }

    private static void Cargar(string escena)
    {
      objects.Where(o => !o.conservar).ToList().ForEach(Destruir);
      Application.nivelPendiente = null;
      Application.loadedLevelName = escena;
      construirEscena(escena);
    }

    private static void Destruir(GameObject objeto)
    {
      objects.Remove(objeto);
      objeto.destruido = true;
      objeto.componentes.ForEach(c => c.destruido = true);
    }

    internal static void Enviar(MonoBehaviour comportamiento, string mensaje, object argumento = null)
    {
      MethodInfo metodo = comportamiento.GetType().GetMethod(mensaje, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
      metodo?.Invoke(comportamiento, metodo.GetParameters().Length == 0 ? null : new[] { argumento });
    }

    private static bool Vivo(MonoBehaviour b) => b.enabled && b.gameObject.active && !b.destruido;

    private static void EnviarATodos(List<MonoBehaviour> comportamientos, string mensaje)
    {
      foreach (MonoBehaviour b in comportamientos)
      {
        if (Vivo(b) && b.iniciado)
          Enviar(b, mensaje);
      }
    }

    // One frame of 1/60 s, with the mouse button pressed or released in it.
    public static void Frame(bool press = false, bool release = false)
    {
      Input.pulsado = press;
      Input.soltado = release;
      List<MonoBehaviour> comportamientos = objects.ToList().SelectMany(o => o.componentes.OfType<MonoBehaviour>()).ToList();
      foreach (MonoBehaviour b in comportamientos)
      {
        if (Vivo(b) && !b.iniciado)
        {
          b.iniciado = true;
          Enviar(b, "Start");
        }
      }
      EnviarATodos(comportamientos, "Update");
      Fisica();
      EnviarATodos(comportamientos, "LateUpdate");
      GUI.drawn.Clear();
      GUI.clicUsado = false;
      EnviarATodos(comportamientos, "OnGUI");
      porDestruir.ToList().ForEach(Destruir);
      porDestruir.Clear();
      if (Application.nivelPendiente != null)
        Cargar(Application.nivelPendiente);
    }

    // Gravity and forces move each rigidbody that is not kinematic; then each collider of an object
    // with a rigidbody is tested against every other active collider.
    private static void Fisica()
    {
      List<GameObject> activos = objects.Where(o => o.active).ToList();
      foreach (Rigidbody cuerpo in activos.SelectMany(o => o.componentes.OfType<Rigidbody>()))
      {
        if (!cuerpo.isKinematic)
        {
          cuerpo.velocity = cuerpo.velocity + (new Vector3(0, -9.81f, 0) + cuerpo.fuerza) * Time.deltaTime;
          cuerpo.transform.position = cuerpo.transform.position + cuerpo.velocity * Time.deltaTime;
        }
        cuerpo.fuerza = Vector3.zero;
      }
      List<Collider> colliders = activos.SelectMany(o => o.componentes.OfType<Collider>()).ToList();
      HashSet<(Collider, Collider)> ahora = new HashSet<(Collider, Collider)>();
      foreach (Collider a in colliders.Where(c => c.GetComponent(typeof (Rigidbody)) != null))
      {
        foreach (Collider b in colliders)
        {
          if (b.gameObject != a.gameObject && a.Toca(b))
            ahora.Add((a, b));
        }
      }
      foreach ((Collider a, Collider b) in ahora)
      {
        // A pair is stored only with a first collider on an object that has a rigidbody, so an
        // object without one never hears about the overlap, and OnTriggerExit is never sent. Unity
        // sends trigger messages to both objects and sends OnTriggerExit when they part.
        string mensaje = solapes.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter";
        // As in Unity, trigger messages reach disabled behaviours too.
        foreach (MonoBehaviour m in b.gameObject.componentes.OfType<MonoBehaviour>().ToList())
        {
          if (m.gameObject.active && !m.destruido)
            Enviar(m, mensaje, a);
        }
      }
      solapes = ahora;
    }
  }
}
