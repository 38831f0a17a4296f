// Stand-in for the Unity engine (UnityEngine), which no registry serves: only the members that the
// game's scripts call, plus EngineHost, through which a host (example/, tests/) does Unity's part.
// No rendering, no real physics, no parent hierarchy.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }
        internal bool detruit;

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            // Fields are copied as they stand, so a field that points to one of the original's own
            // components still points at the original's, where Unity's Instantiate points such
            // references at the clone.
            GameObject clone = new GameObject(original.name + "(Clone)") { tag = original.tag, actif = original.actif };
            foreach (Component c in original.composants.Skip(1))
            {
                clone.Attacher(c.Copier());
            }
            clone.transform.position = position;
            EngineHost.Eveiller(clone);
            return clone;
        }

        public static void Destroy(Object obj)
        {
            // Destruction is immediate here; Unity destroys the object only after the current
            // Update loop, so until then it does not yet compare equal to null.
            obj.detruit = true;
            if (obj is GameObject go)
            {
                go.composants.ForEach(c => c.detruit = true);
                EngineHost.objets.Remove(go);
            }
        }

        public static void Destroy(Object obj, float t)
        {
            EngineHost.destructions.Add((EngineHost.temps + t, obj));
        }

        // A destroyed object compares equal to null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool aNul = a is null || a.detruit, bNul = b is null || b.detruit;
            return aNul || bNul ? aNul && bNul : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => base.Equals(o);
        public override int GetHashCode() => base.GetHashCode();
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool actif = true;
        internal readonly List<Component> composants = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            Attacher(new Transform());
            EngineHost.objets.Add(this);
        }

        public Transform transform => (Transform)composants[0];

        public void SetActive(bool value)
        {
            actif = value;
            // Only Awake runs on activation here; Unity also calls OnEnable, and OnDisable when an
            // object is deactivated.
            EngineHost.Eveiller(this);
        }

        public T GetComponent<T>() => composants.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => composants.OfType<T>().ToArray();

        public Component AddComponent(Type componentType)
        {
            Component c = (Component)Activator.CreateInstance(componentType);
            Attacher(c);
            EngineHost.Eveiller(this);
            return c;
        }

        internal void Attacher(Component c)
        {
            c.gameObject = this;
            composants.Add(c);
        }

        public static GameObject Find(string name) => EngineHost.Objects.FirstOrDefault(o => o.name == name);
        /// <summary>
        /// A tag that was never defined gives null in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => EngineHost.Objects.FirstOrDefault(o => o.tag == tag);

        // Calls the method on every script of the object, with its argument or, if it takes none, without.
        public void SendMessage(string methodName, object value = null)
        {
            // A method that no script has is skipped silently here, where Unity's SendMessage logs
            // an error by default.
            foreach (MonoBehaviour script in GetComponents<MonoBehaviour>())
            {
                EngineHost.Appeler(script, methodName, value);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal Component Copier()
        {
            Component copie = (Component)MemberwiseClone();
            if (copie is MonoBehaviour script)
            {
                script.eveille = script.demarre = false;
            }
            return copie;
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool eveille, demarre;

        public void Invoke(string methodName, float time)
        {
            EngineHost.appels.Add((EngineHost.temps + time, this, methodName));
        }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero => new Vector2(0, 0);
        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public class AnimationCurve
    {
    }

    // Physics, plainly: while simulated, the velocity moves the transform each frame (EngineHost.Frame).
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public bool simulated = true;

        // Mass 1: the force acts for the length of the frame.
        public void AddForce(Vector2 force)
        {
            velocity += force * Time.deltaTime;
        }
    }

    public class Collider2D : Behaviour
    {
    }

    public class PolygonCollider2D : Collider2D
    {
    }

    public class Animator : Behaviour
    {
        /// <summary>
        /// Empty body: no animation state changes, where Unity sets the trigger parameter.
        /// </summary>
        public void SetTrigger(string name)
        {
        }
    }

    // Holds the colour that the tweens change, in place of the material's.
    public class Renderer : Component
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class SpriteRenderer : Renderer
    {
        public string sortingLayerName = "Default";
    }

    public class AudioClip : Object
    {
    }

    // The speaker's stand-in: each sound prints its clip's name.
    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            Console.WriteLine("[sound] " + clip?.name);
        }
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1;
    }

    public enum SystemLanguage
    {
        English,
        French,
        Spanish,
        Unknown
    }

    public static class Random
    {
        static System.Random hasard = new System.Random();

        public static void InitState(int seed) => hasard = new System.Random(seed);
        /// <summary>
        /// NextDouble stays below 1, so max is never returned here, while Unity's float Range
        /// includes max.
        /// </summary>
        public static float Range(float min, float max) => min + (float)hasard.NextDouble() * (max - min);
        public static int Range(int min, int max) => max > min ? hasard.Next(min, max) : min;
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Input
    {
        /// <summary>
        /// Only button 0 can read down here; any other button is always false, unlike Unity.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && EngineHost.clic;
    }

    public static class Application
    {
        public static int targetFrameRate;
        public static string persistentDataPath { get; set; } = ".";

        /// <summary>
        /// Any other language gives Unknown here, while Unity's enum has a value for many more
        /// languages.
        /// </summary>
        public static SystemLanguage systemLanguage => CultureInfo.CurrentUICulture.TwoLetterISOLanguageName switch
        {
            "fr" => SystemLanguage.French,
            "en" => SystemLanguage.English,
            "es" => SystemLanguage.Spanish,
            _ => SystemLanguage.Unknown
        };
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    // Not a Unity name: what the host calls to do the engine's part.
    public static class EngineHost
    {
        internal static readonly List<GameObject> objets = new List<GameObject>();
        internal static readonly List<(float quand, MonoBehaviour script, string methode)> appels = new List<(float, MonoBehaviour, string)>();
        internal static readonly List<(float quand, Object cible)> destructions = new List<(float, Object)>();
        internal static readonly List<(string nom, Action construire)> scenes = new List<(string, Action)>();
        internal static float temps;
        internal static bool clic, construction;
        internal static int sceneActive, sceneDemandee = -1;

        // The scene's active objects.
        public static List<GameObject> Objects => objets.Where(o => o.actif).ToList();

        // The mouse button goes down in the next frame.
        public static void Tap() => clic = true;

        // Registers the build's next scene: its name and what builds it.
        public static void AddScene(string name, Action build) => scenes.Add((name, build));

        // Takes an object that the scene's build made out of the scene: Instantiate clones it in.
        public static GameObject Prefab(GameObject objet)
        {
            objets.Remove(objet);
            return objet;
        }

        internal static void Demander(string nom) => sceneDemandee = scenes.FindIndex(s => s.nom == nom);

        // Runs one frame of the given length.
        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds;
            temps += seconds;
            foreach (var appel in appels.Where(a => a.quand <= temps).ToList())
            {
                appels.Remove(appel);
                if (appel.script != null)
                {
                    Appeler(appel.script, appel.methode, null);
                }
            }
            foreach (var d in destructions.Where(d => d.quand <= temps).ToList())
            {
                destructions.Remove(d);
                Object.Destroy(d.cible);
            }
            // Start, once, before the first Update: also for what another Start instantiates.
            for (List<MonoBehaviour> neufs; (neufs = Scripts().Where(s => !s.demarre).ToList()).Count > 0;)
            {
                foreach (MonoBehaviour script in neufs.Where(Vivant))
                {
                    script.demarre = true;
                    Appeler(script, "Start", null);
                }
            }
            foreach (MonoBehaviour script in Scripts().Where(s => s.demarre))
            {
                if (Vivant(script))
                {
                    Appeler(script, "Update", null);
                }
            }
            // Bodies move after Update here; Unity runs its physics step before Update within a
            // frame.
            foreach (Rigidbody2D rb in Objects.Select(o => o.GetComponent<Rigidbody2D>()).Where(rb => rb != null && rb.simulated))
            {
                rb.transform.position = (Vector2)rb.transform.position + rb.velocity * seconds;
            }
            Pixelplacement.Tween.Avancer(seconds);
            clic = false;
            if (sceneDemandee >= 0)
            {
                Charger(sceneDemandee);
            }
        }

        static List<MonoBehaviour> Scripts() => Objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).Where(Vivant).ToList();

        static bool Vivant(MonoBehaviour script) => script != null && script.enabled && script.gameObject.actif;

        static void Charger(int index)
        {
            sceneDemandee = -1;
            objets.ToList().ForEach(Object.Destroy);
            appels.Clear();
            destructions.Clear();
            Pixelplacement.Tween.Vider();
            construction = true;
            scenes[index].construire();
            construction = false;
            sceneActive = index;
            Console.WriteLine("[scene] " + scenes[index].nom);
            objets.ToList().ForEach(Eveiller);
        }

        // Awake, once, for the scripts of an active object of the running scene.
        internal static void Eveiller(GameObject objet)
        {
            if (construction || !objet.actif || !objets.Contains(objet))
            {
                return;
            }
            foreach (MonoBehaviour script in objet.GetComponents<MonoBehaviour>().Where(s => !s.eveille))
            {
                script.eveille = true;
                Appeler(script, "Awake", null);
            }
        }

        // Calls a script's method by name, public or private; what it throws is printed, as Unity logs it.
        internal static void Appeler(MonoBehaviour script, string methode, object argument)
        {
            MethodInfo m = script.GetType().GetMethod(methode, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null)
            {
                return;
            }
            try
            {
                m.Invoke(script, m.GetParameters().Length == 0 ? null : new[] { argument });
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine($"[error] {script.GetType().Name}.{methode}: {e.InnerException}");
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single,
        Additive
    }

    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    // Loads at the end of the frame: every object of the scene goes, and the new one is built.
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) => EngineHost.sceneDemandee = sceneBuildIndex;
        public static void LoadScene(string sceneName) => EngineHost.Demander(sceneName);
        /// <summary>
        /// The mode is ignored, so Additive also replaces the current scene here, which Unity would
        /// keep loaded.
        /// </summary>
        public static void LoadScene(string sceneName, LoadSceneMode mode) => EngineHost.Demander(sceneName);
        public static Scene GetActiveScene() => new Scene { buildIndex = EngineHost.sceneActive };
    }
}
