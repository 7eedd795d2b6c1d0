using UnityEngine;

/// <summary>
/// Base of the game's windows: a window starts hidden until it is shown.
/// </summary>
public class UIBaseWindow : MonoBehaviour {

	public virtual void Awake(){
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Windows without per-frame work of their own keep this empty.
	/// </summary>
	public virtual void Update(){
	}
}
