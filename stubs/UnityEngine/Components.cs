// Stand-in for the Unity engine, which is not rebuilt here: blank assets, and components that print
// what would be heard or played instead of sound and animation; no physics is simulated.
using System;
using System.Linq;

namespace UnityEngine
{
    public class AudioClip : Object { }
    public class Sprite : Object { }
    public class Camera : Object { }

    public class Texture : Object
    {
        public int width { get; set; }
        public int height { get; set; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public float volume { get; set; } = 1;

        void Print(string what, AudioClip played) => Host.Print(("sound: " + name + " " + what + " " + played?.name).TrimEnd());

        public void Play() => Print("Play", clip);
        public void Pause() => Print("Pause", clip);
        public void Stop() => Print("Stop", clip);
        public void PlayOneShot(AudioClip clip, float volumeScale = 1) => Print("PlayOneShot", clip);
    }

    public class AnimationEvent
    {
        public float time { get; set; }
        public string functionName { get; set; }
    }

    public class AnimationClip : Object
    {
        public AnimationEvent[] events { get; set; } = new AnimationEvent[0];
    }

    public class RuntimeAnimatorController : Object
    {
        public AnimationClip[] animationClips { get; set; } = new AnimationClip[0];
    }

    /// <summary>
    /// Play prints the state; the events of the clip with that name are sent to the object's scripts as
    /// scaled time passes.
    /// </summary>
    public class Animator : Behaviour
    {
        AnimationClip playing;
        float playedTime;

        public RuntimeAnimatorController runtimeAnimatorController { get; set; }

        public void Play(string stateName)
        {
            Host.Print("anim: " + name + " " + stateName);
            playing = runtimeAnimatorController?.animationClips.FirstOrDefault(c => c.name == stateName);
            playedTime = 0;
        }

        void Update()
        {
            if (playing == null)
            {
                return;
            }
            float last = playedTime;
            playedTime += Time.deltaTime;
            AnimationClip clip = playing;
            foreach (AnimationEvent e in clip.events.Where(e => e.time >= last && e.time < playedTime))
            {
                if (playing == clip && !destroyed)
                {
                    gameObject.SendMessage(e.functionName);
                }
            }
        }
    }

    public class Rigidbody2D : Component
    {
        /// <summary>
        /// This does nothing in this stub, unlike Unity, which applies the force to the body.
        /// MovePosition below sets the position at once, where Unity moves the body at the next
        /// physics step.
        /// </summary>
        public void AddRelativeForce(Vector2 force) { }
        public void AddForceAtPosition(Vector2 force, Vector2 position) { }
        public void MovePosition(Vector2 position) => transform.position = position;
    }

    public class Collider2D : Component { }

    public class Collision2D
    {
        public GameObject gameObject { get; set; }
    }

    public class SpriteRenderer : Component
    {
        public Color color { get; set; } = Color.white;
        public Sprite sprite { get; set; }
    }

    public class TextMesh : Component
    {
        public string text { get; set; }
    }

    public static class GUI
    {
        public static void DrawTexture(Rect position, Texture image) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;
        public RequireComponent(Type requiredComponent) => m_Type0 = requiredComponent;
    }

    public static class RectTransformUtility
    {
        /// <summary>The screen point less the rectangle's world position.</summary>
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            // This stub ignores cam, pivot, rotation and scale and always returns true, unlike
            // Unity, which maps the point through the camera onto the rectangle's plane.
            localPoint = screenPoint - (Vector2)rect.position;
            return true;
        }
    }

    /// <summary>
    /// The bridge to the Android app, which is not rebuilt here, nor the toothbrush that it reads: each
    /// call prints "app: method(args)", and Call&lt;T&gt; returns the answer the host set for that method.
    /// </summary>
    public class AndroidJavaObject
    {
        public void Call(string methodName, params object[] args) => Host.Print("app: " + methodName + "(" + string.Join(", ", args) + ")");

        public T Call<T>(string methodName, params object[] args)
        {
            Call(methodName, args);
            return Host.AppAnswers.TryGetValue(methodName, out string answer) ? (T)Host.Convert(answer, typeof(T)) : default;
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        /// <summary>
        /// The class name is ignored, unlike Unity, which looks up that Java class.
        /// </summary>
        public AndroidJavaClass(string className) { }

        /// <summary>The app's activity, for "currentActivity".</summary>
        public T GetStatic<T>(string fieldName) => (T)(object)new AndroidJavaObject();
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text { get; set; }
    }

    public class Image : MonoBehaviour
    {
        public float fillAmount { get; set; } = 1;
    }

    public class Toggle : MonoBehaviour
    {
        public bool isOn { get; set; }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 position { get; set; }
        public Camera pressEventCamera { get; set; }
    }

    public interface IBeginDragHandler
    {
        void OnBeginDrag(PointerEventData eventData);
    }

    public interface IDragHandler
    {
        void OnDrag(PointerEventData eventData);
    }

    public interface IEndDragHandler
    {
        void OnEndDrag(PointerEventData eventData);
    }
}
