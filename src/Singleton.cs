using UnityEngine;

/// <summary>
/// The one T of the scene, found once and kept; made on a new object named after T when the
/// scene has none.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour {

	private static T instance;

	public static T Instance {
		get {
			// A kept instance that was destroyed compares equal to null and is looked up again.
			if(instance == null){
				instance= FindObjectOfType<T>();
			}

			if(instance == null){
				instance= new GameObject(typeof(T).Name).AddComponent<T>();
			}

			return instance;
		}
	}
}
