/*
 * Each late frame it shows or hides every RepositionableObject found at Awake, based on distance
 * from the player and visibility to the main camera.
 */
using UnityEngine;

public class InteractiveObjectsManager : MonoBehaviour {

	private RepositionableObject[] objects;

	private Transform player;

	public float minDistance=50f;

	public float maxDistance=300f;

	void Awake(){
		// Only objects that exist at Awake are tracked.
		objects= GameObject.FindObjectsOfType<RepositionableObject>();
		player= Singleton<GameController>.Instance.Manager.Player.transform;
	}

	void LateUpdate () {
		foreach(RepositionableObject item in objects){
			// Objects set to hide that haven't been hit are deactivated outright. Hit objects only
			// toggle their renderers, so they stay active and keep running their own reset check.
			if(item.HideWhenSoFar && !item.Collisioned){
				item.gameObject.SetActive(item.isSeenByMainCamAndIsInDistanceFromTarget(player,maxDistance,minDistance));
			}
			else{
				item.showMesh(item.isSeenByMainCamAndIsInDistanceFromTarget(player,maxDistance,minDistance));
			}
		}
	}
}
