// Engine stand-in: the engine's small types, components and attributes as this project uses them. Nothing is drawn
// or played; Debug writes to the console.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z = 0f)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero
		{
			get { return new Vector3(); }
		}

		public static Vector3 one
		{
			get { return new Vector3(1f, 1f, 1f); }
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public static float Distance(Vector3 a, Vector3 b)
		{
			return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
		}

		public override string ToString()
		{
			return "(" + x + ", " + y + ", " + z + ")";
		}
	}

	// Held as Euler angles: turns here are about one axis at a time.
	public struct Quaternion
	{
		public Vector3 eulerAngles;

		public static Quaternion identity
		{
			get { return new Quaternion(); }
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			a = 1f;
		}

		public static Color black
		{
			get { return new Color(0f, 0f, 0f); }
		}

		public static Color red
		{
			get { return new Color(1f, 0f, 0f); }
		}

		public static Color magenta
		{
			get { return new Color(1f, 0f, 1f); }
		}
	}

	public struct LayerMask
	{
		public int value;

		public static implicit operator LayerMask(int value)
		{
			return new LayerMask { value = value };
		}
	}

	public static class Mathf
	{
		public static int Max(int a, int b)
		{
			return Math.Max(a, b);
		}

		public static float Max(float a, float b)
		{
			return Math.Max(a, b);
		}

		public static float Min(float a, float b)
		{
			return Math.Min(a, b);
		}
	}

	public static class Random
	{
		static readonly System.Random _random = new System.Random();

		public static float value
		{
			// NextDouble never gives 1, unlike Unity's Random.value, which can.
			get { return (float)_random.NextDouble(); }
		}
	}

	public static class Debug
	{
		public static void Log(object message, Object context = null)
		{
			Console.WriteLine(message);
		}

		public static void LogWarning(object message, Object context = null)
		{
			Console.WriteLine("Warning: " + message);
		}

		// Nothing is drawn.
		public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration)
		{
		}
	}

	public static class Application
	{
		public static bool quitRequested { get; internal set; }

		public static void Quit()
		{
			// Only records the request; Unity closes the player.
			quitRequested = true;
		}

		public static AsyncOperation LoadLevelAsync(int index)
		{
			return SceneManagement.SceneManager.LoadSceneAsync(Engine.scenesInBuild[index]);
		}
	}

	// Kept in memory for the run.
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, string> values = new Dictionary<string, string>();

		public static string GetString(string key)
		{
			string value;
			return values.TryGetValue(key, out value) ? value : string.Empty;
		}

		public static void SetString(string key, string value)
		{
			values[key] = value;
		}
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
	}

	public class Canvas : Behaviour
	{
	}

	public class Material : Object
	{
		public Color color = new Color(1f, 1f, 1f);
	}

	public class MeshRenderer : Component
	{
		public Material material = new Material();
	}

	public class Rigidbody : Component
	{
	}

	public class Rigidbody2D : Component
	{
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
	}

	public class Collision
	{
		public Collider collider;

		public GameObject gameObject
		{
			get { return collider.gameObject; }
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public readonly Type type;

		public RequireComponent(Type type)
		{
			this.type = type;
		}
	}

	public class AddComponentMenu : Attribute
	{
		/// <summary>
		/// The menu name is dropped; Unity uses it only for the Editor's Add Component menu.
		/// </summary>
		public AddComponentMenu(string menuName)
		{
		}
	}

	public class HelpURLAttribute : Attribute
	{
		public HelpURLAttribute(string url)
		{
		}
	}

	public class SerializeField : Attribute
	{
	}

	public class RangeAttribute : Attribute
	{
		public RangeAttribute(float min, float max)
		{
		}
	}

	public class TooltipAttribute : Attribute
	{
		public TooltipAttribute(string tooltip)
		{
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public float fillAmount = 1f;
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}

	public class CanvasScaler : Behaviour
	{
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem
	{
		/// <summary>
		/// Always the same instance; in Unity, current is the active event system and can be null.
		/// </summary>
		public static readonly EventSystem current = new EventSystem();

		// The host sets it for a click.
		public GameObject currentSelectedGameObject;
	}
}

namespace UnityEngine.AI
{
	public class NavMeshPath
	{
		public Vector3[] corners = new Vector3[0];
	}

	// A plain open NavMesh: the path is the straight line.
	public static class NavMesh
	{
		public static bool CalculatePath(Vector3 sourcePosition, Vector3 targetPosition, int areaMask, NavMeshPath path)
		{
			path.corners = new[] { sourcePosition, targetPosition };
			return true;
		}
	}
}
