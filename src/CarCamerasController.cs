using UnityEngine;

/// <summary>
/// Keeps the main camera behind the player car, at the car distance times the multiplier.
/// </summary>
public class CarCamerasController : Singleton<CarCamerasController> {

	[SerializeField]
	private float customCarDistance=5f;

	[SerializeField]
	private float customCameraMultiplicator=1f;

	public void setCustomCarDistance(float distance){
		customCarDistance= distance;
	}

	public void setCustomCameraMultiplicartor(float multiplicator){
		customCameraMultiplicator= multiplicator;
	}

	void LateUpdate () {
		GameObject player= Singleton<GameController>.Instance.Manager.Player;

		if(player && Camera.main){
			Camera.main.transform.position= player.transform.position - player.transform.forward * (customCarDistance * customCameraMultiplicator);
			Camera.main.transform.rotation= player.transform.rotation;
		}
	}
}
