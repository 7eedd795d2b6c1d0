/*
 * Holds a car in place on each input call: only the throttle axis is read, so the engine can still
 * rev. Every other input is neutral in gear 1, and drivetrain speed and Rigidbody velocity are set
 * to zero.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class StopCarController : CarController
{
	public bool stop;
	public string throttleAxis = "Throttle";
	
	protected override void GetInput(out float throttleInput, out float brakeInput, out float steerInput, out float handbrakeInput, out float clutchInput, out bool startEngineInput, out int targetGear)
	{
		
		throttleInput = CrossPlatformInputManager.GetAxisRaw(throttleAxis); 
		brakeInput = 0;
		steerInput = 0;
		handbrakeInput = 0;
		clutchInput= 0;
		startEngineInput= true;
		targetGear= 1;
		drivetrain.velo = 0;
		GetComponent<Rigidbody>().velocity= Vector3.zero;
	}
}
