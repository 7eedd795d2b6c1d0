using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

[RequireComponent(typeof(StopCarController))]
public class StopCarControllerInitializer : Singleton<StopCarControllerInitializer>
{
	private Drivetrain drivetrain;
	
	private CarDynamics carDynamics;
	
	private StopCarController stopCarController;

	private SoundController soundController;
	
	/// <summary>
	/// The stop controller starts disabled; RequireComponent ensures it exists.
	/// </summary>
	public void Awake(){
		initializeVars ();

		if(GetComponent<StopCarController>()){
			stopCarController.enabled= false;
		}
	}

	/// <summary>
	/// Puts the car into external mode and makes the stop controller the drivetrain's and sound
	/// controller's only active one. It mutes sound, moves the car to the given pose and switches
	/// to manual shifting.
	/// </summary>
	public void enabledStopController(Vector3 posIni, Quaternion rotIni){
		if( isVarsNull() ){
			initializeVars();
		}

		CarController[] carControllers= GetComponents<CarController>();

		carDynamics.SetController(CarDynamics.Controller.external.ToString());

		drivetrain.stopForced=true;

		foreach(CarController carController in carControllers){
			// Instance IDs pick out the stop controller. The others get their throttle and brake
			// fields zeroed before they are disabled, so none keeps a pressed value.
			if(carController.GetInstanceID() != stopCarController.GetInstanceID()){
				carController.throttleInput= 0f;
				carController.throttle=0f;
				carController.brake=0f;
				carController.brakeInput=0f;
				carController.enabled=false;
			}else{
				carController.enabled=true;
				
			}
		}

		soundController.carController= stopCarController;

		drivetrain.carController=stopCarController;

		stopCarController.stop= true;

		soundController.pauseSounds(true);

		transform.position= posIni;
		transform.rotation= rotIni;

		GetComponent<Rigidbody>().isKinematic=true;

		stopCarController.smoothInput=true;

		drivetrain.automatic= false;

		drivetrain.shifter=true;

		GetComponent<Rigidbody>().isKinematic=false;
	}

	/// <summary>
	/// Only repositions, zeroes velocity and leaves the body kinematic with manual shifting;
	/// diasbledStopController is what makes it dynamic again.
	/// </summary>
	public void enabledStopControllerRacing(Vector3 posIni, Quaternion rotIni, bool brake=false){
		transform.position= posIni;
		transform.rotation= rotIni;

		GetComponent<Rigidbody>().velocity= Vector3.zero;
		GetComponent<Rigidbody>().isKinematic=true;

		drivetrain.automatic=false;
		drivetrain.shifter=true;

		// Braking also zeroes drivetrain speed and the current controller's throttle and brake
		// inputs.
		if(brake){
			drivetrain.velo=0;
			drivetrain.automatic= false;
			drivetrain.shifter = true;
			drivetrain.carController.throttleInput=0;
			drivetrain.carController.brakeInput=0;
		}
	}

	private void initializeVars(){
		carDynamics= GetComponent<CarDynamics>();
		drivetrain = GetComponent<Drivetrain>();
		stopCarController= GetComponent<StopCarController>();
		soundController= GetComponent<SoundController>();
	}

	private bool isVarsNull(){
		// If any of the four references is null, all four are fetched again.
		return  carDynamics == null || stopCarController == null || drivetrain == null || soundController== null;
	}

	/// <summary>
	/// Hands the car back to CarDynamics' own controller in mobile mode, with automatic shifting,
	/// zeroed inputs and speed, and sound restored.
	/// </summary>
	public void diasbledStopController(bool garage=false){
		if( isVarsNull() ){
			initializeVars();
		}

		carDynamics.SetController(CarDynamics.Controller.mobile.ToString());

		if(GetComponent<StopCarController>()){
			stopCarController.enabled= false;
			stopCarController.stop=false;
		}

		drivetrain.carController= carDynamics.carController;

		drivetrain.automatic= true;

		carDynamics.carController.brakeInput=0f;

		carDynamics.carController.throttleInput=0;
		
		carDynamics.carController.throttle=0f;		
		
		drivetrain.shifter = false;

		drivetrain.stopForced=false;

		// In the garage the car resumes in gear 1, otherwise in gear 2.
		if(garage){
			drivetrain.gear=1;
		}
		else{
			drivetrain.gear=2;
		} 

		drivetrain.velo=0;

		GetComponent<Rigidbody>().isKinematic=false;

		soundController.pauseSounds(false);

		if(garage){
			//In the garage we need put 0 in the axis throttle and break, otherwise the car start must advance
			CrossPlatformInputManager.SetAxis("Throttle",0);
			CrossPlatformInputManager.SetAxis("Brake",0);
		}
	}
}
