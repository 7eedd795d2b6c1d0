/*
 * Switches a car between a driving collider with live physics and a detailed body collider with a
 * kinematic Rigidbody. It also swaps the reflection cubemap on the body's materials between garage
 * and city. Unassigned colliders are found in Awake by direct child name, and the renderer is
 * found on the first ChangeCubeMap call.
 */
using UnityEngine;

public class PlayerCar : MonoBehaviour {
	public const string DRIVING_COLLIDER_NAME= "Collider";

	public const string PERFECT_COLLIDER_NAME= "Body";

	public const string CUBEMAP_GAMEOBJECT= "Prefab";

	[SerializeField]
	private Collider drivingCollider;

	[SerializeField]
	private Collider perfectCollider;

	[SerializeField]
	private Cubemap cityCubeMap;

	[SerializeField]
	private Cubemap garageCubeMap;

	private MeshRenderer carRenderer;


	public Collider DrivingCollider {
		get {
			return drivingCollider;
		}
	}

	public Collider PerfectCollider{
		get{ return perfectCollider; }
	}

	public void Awake(){
		if(!drivingCollider){
			// Only direct children are searched; if several match, the last one wins.
			foreach(Transform child in transform){
				if(child.name == DRIVING_COLLIDER_NAME){
					// Only a MeshCollider is taken, so a correctly named child with another
					// collider type yields null.
					drivingCollider= child.gameObject.GetComponent<MeshCollider>();
				}
			}
		}

		if(!perfectCollider){
			foreach(Transform child in transform){
				if(child.name == PERFECT_COLLIDER_NAME){
					perfectCollider= child.gameObject.GetComponent<MeshCollider>();
				}
			}
		}

		drivingCollider.enabled=true;
		perfectCollider.enabled=false;
	}

	/// <summary>
	/// The Rigidbody becomes kinematic before the driving collider is disabled, and the reverse
	/// method enables that collider before making the body dynamic, so the body is never dynamic
	/// without it.
	/// </summary>
	public void enablePerfectColliderDisableDriving(){
		GetComponent<Rigidbody>().isKinematic= true;

		drivingCollider.enabled=false;
		perfectCollider.enabled=true;
	}

	public void enableDrivingColliderDisablePerfect(){
		drivingCollider.enabled=true;
		perfectCollider.enabled=false;
	
		GetComponent<Rigidbody>().isKinematic=false;
	}

	public void ChangeCubeMap(bool isInGarage= false){
		if(carRenderer== null){
			foreach(Transform child in transform){
				// The renderer is found at the path child "Prefab", then grandchild "Body".
				if(child.name== CUBEMAP_GAMEOBJECT){
					foreach(Transform car in child.transform){
						if(car.name== PERFECT_COLLIDER_NAME){
							carRenderer= car.gameObject.GetComponent<MeshRenderer>();
						}
					}
				}
			}
		}

		// Renderer.materials returns per-renderer instances, so only this car's materials get the
		// cubemap; city is the default.
		foreach(Material m in carRenderer.materials){
			m.SetTexture("_Cube",isInGarage ? garageCubeMap : cityCubeMap);
		}
	}

}
