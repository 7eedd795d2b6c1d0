/*
 * Holds per-car camera settings: chase-camera height, yaw and back distance, and mirror-camera
 * yaw, distance, height, pitch and damping, each group with its own enable flag. On Start it
 * pushes only the custom car distance and the distance multiplier to the CarCamerasController
 * singleton, and each only when positive. The other values are exposed through properties for
 * other code to read.
 */
using UnityEngine;

public class CustomCameraYawAngle : MonoBehaviour {
	[Header("Custom Camera Values")]
	[SerializeField]
	private bool useCameraCustomValues;

	/// <summary>
	/// Zero or negative leaves the camera controller's distance unchanged.
	/// </summary>
	[SerializeField]
	private float customCarDistance;

	/// <summary>
	/// Only read through this property; Start never pushes this value.
	/// </summary>
	public float CustomCarDistanceBack {
		get {
			return customCarDistanceBack;
		}
	}

	[SerializeField]
	private float customCarDistanceBack;


	[SerializeField]
	private float heightCamera;

	[SerializeField]
	private float yawCamera;

	/// <summary>
	/// The default of 1.1 is pushed at Start unless it is set to 0 or below.
	/// </summary>
	[SerializeField]
	private float customDistanceMultiplator=1.1f;
	
	[Header("Custom Mirror Camera Values")]
	[SerializeField]
	private bool useMirrorCustomValues;
	
	[SerializeField]
	private float yawAngle;
	
	[SerializeField]
	private float distance=10.0f;
	
	[SerializeField]
	private float height=2.5f;
	
	[SerializeField]
	private float pitchAngle=-2.5f;
	
	[SerializeField]
	private float rotationDamping=3.0f;
	
	[SerializeField]
	private float heightDamping=2.0f;


	
	public float Distance {
		get {
			return distance;
		}
	}
	
	public float Height {
		get {
			return height;
		}
	}

	public float YawAngle {
		get {
			return yawAngle;
		}
	}
	
	/// <summary>
	/// Unlike the other mirror values, pitch can be changed at runtime.
	/// </summary>
	public float PitchAngle {
		get {
			return pitchAngle;
		}
		set {
			pitchAngle= value;
		}
	}
	
	public float RotationDamping {
		get {
			return rotationDamping;
		}
	}
	
	public float HeightDamping {
		get {
			return heightDamping;
		}
	}
	
	public bool UseMirrorCustomValues{
		get{ return useMirrorCustomValues; }
		set{ useMirrorCustomValues= value; }
	}

	public bool UseCameraCustomValues{
		get{return useCameraCustomValues;  }
		set {useCameraCustomValues= value;}
	}

	public float HeightCamera{
		get{ return heightCamera;}
		set{ heightCamera= value;  }
	}

	public float YawCamera {
		get {
			return yawCamera;
		}
		set {
			yawCamera = value;
		}
	}

	void Start () {
		if(customCarDistance>0){
			Singleton<CarCamerasController>.Instance.setCustomCarDistance(customCarDistance);
		}

		if(customDistanceMultiplator>0){
			Singleton<CarCamerasController>.Instance.setCustomCameraMultiplicartor(customDistanceMultiplator);
		}		
	}
}
