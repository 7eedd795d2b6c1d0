/*
 * A physics prop that remembers its starting pose and goes back to it after a tagged object hits
 * it. It resets once that object is at least distanceToReset away and the prop is off-screen. It
 * also provides the visibility and distance test and the renderer toggle that
 * InteractiveObjectsManager uses.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

[RequireComponent(typeof(Rigidbody))]
public class RepositionableObject : MonoBehaviour {

	/// <summary>
	/// If the list is empty, no collision ever marks the object.
	/// </summary>
	[SerializeField]
	private List<string> tags;

	[SerializeField]
	private bool hideWhenSoFar=true;

	[SerializeField]
	private float distanceToReset=100f;

	private Vector3 initialPos;

	private Quaternion initialRot;

	private Transform target;

	private Rigidbody rigidbody;

	private int respositionedTimes=0;

	private bool collisioned=false;

	public int RespositionedTimes {
		get {
			return respositionedTimes;
		}
	}

	public bool Collisioned{
		get{ return collisioned; }
	}

	public bool HideWhenSoFar {
		get {
			return hideWhenSoFar;
		}
	}

	void Awake () {
		collisioned=false;
		respositionedTimes=0;
		initialPos= transform.position;
		initialRot= transform.rotation;	

		rigidbody= GetComponent<Rigidbody>();

		rigidbody.velocity= Vector3.zero;
	}

	void Update () {
		// Only acts after a tagged hit, because target stays null until then.
		if(target != null && !isSeenByMainCamera() ){

			if(Vector3.Distance(transform.position,target.position) >= distanceToReset){
				reset ();
			}
		}
	}

	void OnCollisionEnter(Collision col){
		if( tags.Count > 0 && tags.Contains(col.gameObject.tag)){
			collisioned=true;
			// A later matching hitter replaces the earlier target.
			target= col.transform;
		}

	}

	/// <summary>
	/// Clears velocities and restores the pose, counts the reset and shows the mesh again in case
	/// the manager hid it.
	/// </summary>
	private void reset(){
		collisioned = false;
		respositionedTimes++;
		target=null;

		rigidbody.velocity= Vector3.zero;
		rigidbody.angularVelocity= Vector3.zero;

		transform.rotation=initialRot;
		transform.position =initialPos;

		showMesh (true);
	}

	private bool isSeenByMainCamera(){
		Vector3 viewpos= Camera.main.WorldToViewportPoint(transform.position);

		// Only the centre point is tested: it must fall inside the [0,1] viewport and in front of
		// the camera (z > 0).
		return viewpos.x >= 0f && viewpos.x <=1f && viewpos.y >=0f&& viewpos.y <=1 && viewpos.z > 0f;
	}

	public bool isSeenByMainCamAndIsInDistanceFromTarget(Transform tempTarget ,float maxDistance, float minDistance){
		// && binds tighter than ||, so the test is near OR (seen AND within max). With 50/300, 40
		// m gives true, 200 m on-screen gives true, and 200 m off-screen gives false.
		return( Vector3.Distance(transform.position ,tempTarget.position) <= minDistance || 
		       isSeenByMainCamera() &&
		       Vector3.Distance(transform.position ,tempTarget.position) <= maxDistance
		       );
	}

	public void showMesh(bool show=true){

		if(transform.GetComponent<MeshRenderer>() != null){
			transform.GetComponent<MeshRenderer>().enabled= show;
		}

		// Only direct children are toggled.
		foreach(Transform child in transform){
			if(child.GetComponent<MeshRenderer>() != null){
				child.GetComponent<MeshRenderer>().enabled= show;
			}
		} 
	}
}
