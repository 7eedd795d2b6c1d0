/*
 * Runs a nitro tank for a car. While nitro is enabled and the car is at or above the minimum
 * speed, each frame pushes the Rigidbody forward, drains the tank, forces gear 6 and turns on the
 * particle emitter. Otherwise nitro switches off and the tank slowly refills. Force is full while
 * the tank is above a burst threshold and reduced below it. activateNitro and deactivateNitro only
 * set the flag; UI code reads NitroLeft, NitroLevel and getCanEnableSlider.
 */
using UnityEngine;
using System;
public class Nitro : MonoBehaviour {

	private float nitroLeft=0f;

	private bool nitroEnable;

	[SerializeField]
	[Tooltip("Min Velocity(In KM/H) to Activate the nitro")]
	private float minVelocityToActiveNitro=20f;

	private float nitroCoefAux=0f;

	[Tooltip("Tank capacity")]
	[SerializeField]
	private float nitroLevel=4.5f;

	[SerializeField]
	[Tooltip("Coefficient to determine the speed at which the nitro is spent")]
	private float nitroBalance=0.65f;

	[SerializeField]
	[Tooltip("Coefficient to determine the rate applied to the car")]
	private float nitroCoiffeciency=150f;

	[SerializeField]
	[Tooltip("Percentage of the tank capacity in 100% applies speed nitro")]
	[Range(0f,1f)]
	private float burstPercent=0.25f;

	[Range(0f,1f)]
	[Tooltip("The nitro percentage coefficient applied once the burst finish")]
	[SerializeField]
	private float withOutBurstCoefPercentValue=0.4f;

	private  float burstPercentValue=0f;

	private Drivetrain drive;

	private NitroParticleEmitter nitroEmitter;

	public bool NitroEnable {
		get {
			return nitroEnable;
		}
	}

	public float NitroLevel {
		get {
			return nitroLevel;
		}
		set {
			nitroLevel= value;
		}
	}

	public float NitroLeft {
		get {
			return nitroLeft;
		}
	}

	// Use this for initialization
	void Start () {
		nitroLeft=NitroLevel;

		drive= GetComponent<Drivetrain>();

		nitroEmitter= GetComponentInChildren<NitroParticleEmitter>();

		// This is the level above which full force applies: 4.5 × (1 − 0.25) = 3.375, so the first
		// quarter of the tank is the burst. It is set once here, so later NitroLevel changes don't
		// move it.
		burstPercentValue= nitroLevel * (1-burstPercent);

		if(nitroEmitter){
			nitroEmitter.emit(false);
		}
	}

	void Update () {
		if(nitroEnable){
			// Converts m/s to km/h; for example, 10 m/s becomes 36 km/h, which passes the default
			// 20.
			float velocityToCheck= Mathf.Abs(drive.velo) * 3.6f;

			if(NitroLeft > 0 && velocityToCheck >= minVelocityToActiveNitro){
				// With the defaults, the push is 150 × 0.65 = 97.5 m/s² during the burst and 150 ×
				// 0.4 × 0.65 = 39 after it.
				float nitroForce= nitroCoiffeciency * (NitroLeft >= burstPercentValue ? 1.0f : withOutBurstCoefPercentValue);
				GetComponent<Rigidbody>().AddForce(GetComponent<Rigidbody>().transform.forward * nitroForce*Mathf.Clamp01(nitroBalance),ForceMode.Acceleration );
				// The tank drains at 0.65 × 2 = 1.3 units/s, so a full 4.5 tank lasts about 3.5 s.
				nitroLeft-= Time.deltaTime * Mathf.Clamp01(nitroBalance) * 2f;
				drive.gear=6;

				if(nitroEmitter && !nitroEmitter.IsEmitted){
					nitroEmitter.emit(true);
				}
			}
			else{
				// Running dry or dropping below the minimum speed switches nitro off until
				// activateNitro is called again.
				nitroEnable=false;

				if(nitroEmitter){
					nitroEmitter.emit(false);
				}
			}
		}
		else{
			nitroEnable=false;

			if(nitroEmitter){
				nitroEmitter.emit(false);
			}

			if(NitroLeft<NitroLevel){
				// The tank refills at 1/8 unit per second, so an empty 4.5 tank takes 36 s; the
				// last frame can overshoot NitroLevel slightly.
				nitroLeft+=Time.deltaTime/8f;
			}
		}
	}

	/// <summary>
	/// Always returns true.
	/// </summary>
	public bool activateNitro(){
		if(!nitroEnable){
			nitroEnable=true;
		}

		return nitroEnable;
	}

	public void deactivateNitro(){
		nitroEnable= false;
	}

	/// <summary>
	/// Returns true when the car is fast enough to use nitro.
	/// </summary>
	public bool getCanEnableSlider(){
		float velocityToCheck= Mathf.Abs(drive.velo) * 3.6f;

		return velocityToCheck >= minVelocityToActiveNitro;
	}
}
