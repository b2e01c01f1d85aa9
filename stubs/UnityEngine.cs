// Stand-in for the Unity engine: only what the scripts and the start under example/ call.
// Nothing is rendered; the host (example/, the tests) plays the engine's part.
namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	/// <summary>A rotation kept as its Euler angles in degrees.</summary>
	public struct Quaternion {
		public Vector3 eulerAngles;

		public static Quaternion Euler(Vector3 euler) {
			return new Quaternion { eulerAngles = euler };
		}
	}

	public class Transform {
		public Vector3 position;
		public Quaternion rotation;

		/// <summary>Turns forward (+z) towards the point: x is the pitch down, y the heading.</summary>
		public void LookAt(Vector3 point) {
			float dx = point.x - position.x, dy = point.y - position.y, dz = point.z - position.z;
			float pitch = System.MathF.Atan2(-dy, System.MathF.Sqrt(dx * dx + dz * dz));
			rotation = Quaternion.Euler(new Vector3(pitch * 180f / System.MathF.PI, System.MathF.Atan2(dx, dz) * 180f / System.MathF.PI, 0));
		}
	}

	public class MonoBehaviour {
		public Transform transform = new Transform();

		/// <summary>Calls this script's method of that name, public or not, as the engine does.</summary>
		public void SendMessage(string methodName) {
			var flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic;
			GetType().GetMethod(methodName, flags, System.Type.EmptyTypes)?.Invoke(this, null);
		}
	}

	public static class Time {
		public static float timeScale = 1;
	}

	/// <summary>Scenes are not written: the host builds the scene of loadedLevelName while isLoadingLevel is set, and clears it.</summary>
	public static class Application {
		public static string loadedLevelName;
		public static bool isLoadingLevel;

		public static void LoadLevel(string name) {
			loadedLevelName = name;
			isLoadingLevel = true;
		}
	}

	public static class Debug {
		public static void Log(object message) {
			System.Console.WriteLine(message);
		}
	}
}
