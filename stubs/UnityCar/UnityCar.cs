// Stand-in for the vehicle-physics package that the cars use: controllers, drivetrain, car
// dynamics and sound, with only the members that src/ and the example call. It has no physics of
// its own: it carries the inputs to the drivetrain, and the engine's loop moves the rigidbody.
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public abstract class CarController : MonoBehaviour {
	public float throttleInput, brakeInput, steerInput, handbrakeInput, clutchInput, throttle, brake;
	public bool startEngineInput, smoothInput;
	public int targetGear;

	public Drivetrain drivetrain { get { return GetComponent<Drivetrain>(); } }

	protected abstract void GetInput (out float throttleInput, out float brakeInput, out float steerInput, out float handbrakeInput, out float clutchInput, out bool startEngineInput, out int targetGear);

	void FixedUpdate () {
		GetInput(out throttleInput, out brakeInput, out steerInput, out handbrakeInput, out clutchInput, out startEngineInput, out targetGear);
		throttle= throttleInput;
		brake= brakeInput;
		drivetrain.gear= targetGear;
	}
}

/// <summary>
/// The player's touch controller: reads the Throttle, Brake and Horizontal axes and keeps the gear.
/// </summary>
public class MobileCarController : CarController {
	public bool accelKey { get { return throttleInput > 0; } }

	public bool reverse { get { return drivetrain.gear == 0; } }

	protected override void GetInput (out float throttleInput, out float brakeInput, out float steerInput, out float handbrakeInput, out float clutchInput, out bool startEngineInput, out int targetGear) {
		throttleInput= CrossPlatformInputManager.GetAxisRaw("Throttle");
		brakeInput= CrossPlatformInputManager.GetAxisRaw("Brake");
		steerInput= CrossPlatformInputManager.GetAxisRaw("Horizontal");
		handbrakeInput= 0;
		clutchInput= 0;
		startEngineInput= true;
		targetGear= drivetrain.gear;
	}
}

/// <summary>
/// Gear 0 is reverse; velo is the car's speed along its forward in m/s.
/// </summary>
public class Drivetrain : MonoBehaviour {
	public float velo;
	public int gear;
	public bool automatic= true, shifter, stopForced;
	public CarController carController;

	void Awake () {
		carController= GetComponent<CarController>();
	}

	void FixedUpdate () {
		velo= Vector3.Dot(GetComponent<Rigidbody>().velocity, transform.forward);
	}
}

public class CarDynamics : MonoBehaviour {
	public enum Controller { mobile, external }

	public CarController carController;

	// "external" leaves control to an outside controller.
	public void SetController (string controller) {
		if(controller == Controller.mobile.ToString()){
			carController= GetComponent<MobileCarController>();
			carController.enabled= true;
		}
	}
}

public class SoundController : MonoBehaviour {
	public CarController carController;
	public float ABSTriggerVolume= 1, brakeNoiseVolume= 1, crashHighVolume= 1, crashLowVolume= 1, engineNoThrottleVolume= 1, engineThrottleVolume= 1,
		scrapeNoiseVolume= 1, shiftTriggerVolume= 1, skidVolume= 1, startEngineVolume= 1, transmissionVolume= 1, transmissionVolumeReverse= 1, windVolume= 1;
	public bool paused;

	public void pauseSounds (bool pause) { paused= pause; }
}
