// Stand-in for the Unity engine's services and built-in components (Time, Screen, Debug, Gizmos,
// Application, Handheld, Camera, Collider2D, AudioSource, AudioClip, SceneManager, UI.Text), with
// only the members that the scripts and the host call. What would be seen or heard is one line on
// standard output.
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;

		public static float deltaTime => Engine.Step * timeScale;
	}

	/// <summary>Set by the host.</summary>
	public static class Screen
	{
		public static int width = 1920, height = 1080;
	}

	public static class Debug
	{
		public static void LogWarning (object message) => Engine.Log ("[warning] " + message);
	}

	public static class Gizmos
	{
		public static void DrawLine (Vector3 from, Vector3 to) => Engine.Log ("[gizmo] line " + from + " to " + to);
	}

	public static class Application
	{
		/// <summary>The app's identifier from the build settings; a placeholder here.</summary>
		public static readonly string identifier = "com.example.truckgame";

		public static void OpenURL (string url) => Engine.Log ("[url] " + url);
	}

	public enum FullScreenMovieControlMode
	{
		Hidden
	}

	public enum FullScreenMovieScalingMode
	{
		Fill
	}

	public static class Handheld
	{
		public static bool PlayFullScreenMovie (string path, Color bgColor, FullScreenMovieControlMode controlMode, FullScreenMovieScalingMode scalingMode)
		{
			Engine.Log ("[movie] " + path + " played full screen, controls " + controlMode + ", " + scalingMode);
			return true;
		}
	}

	/// <summary>Always orthographic.</summary>
	public class Camera : Component
	{
		public float orthographicSize = 5;

		/// <summary>The first camera on an active object of the loaded scene.</summary>
		public static Camera main => Engine.Active<Camera> ().FirstOrDefault ();

		public Vector3 ScreenToWorldPoint (Vector3 position)
		{
			float halfHeight = orthographicSize, halfWidth = orthographicSize * Screen.width / Screen.height;
			Vector3 centre = transform.position;
			return new Vector3 (centre.x + (position.x / Screen.width * 2 - 1) * halfWidth,
				centre.y + (position.y / Screen.height * 2 - 1) * halfHeight, centre.z + position.z);
		}
	}

	/// <summary>A box of that size, centred on the object's position.</summary>
	public class Collider2D : Component
	{
		public Vector2 size = new Vector2 (1, 1);
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public void PlayOneShot (AudioClip clip, float volumeScale) => Engine.Log ("[sound] " + clip.name + " at volume " + volumeScale.ToString (CultureInfo.InvariantCulture));
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>The scene is built once the operation allows its activation.</summary>
		public static AsyncOperation LoadSceneAsync (int sceneBuildIndex)
		{
			return Engine.loading = new AsyncOperation { scene = sceneBuildIndex };
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}
}
