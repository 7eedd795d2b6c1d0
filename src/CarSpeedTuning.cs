/*
 * Adds a steady forward speed gain to the player's car on each physics step while the car moves,
 * accelerates and isn't reversing.
 */
using UnityEngine;

public class CarSpeedTuning : MonoBehaviour {

	[SerializeField]
	private float speedFactor;

	private MobileCarController carController;

	private Rigidbody carBody;

	// Use this for initialization
	void Awake () {
		// If the manager has no Player, both references stay null, both errors are logged and
		// FixedUpdate never boosts.
		if(Singleton<GameController>.Instance.Manager.Player!=null){
			carController= Singleton<GameController>.Instance.Manager.Player.GetComponent<MobileCarController>();
			carBody= Singleton<GameController>.Instance.Manager.Player.GetComponent<Rigidbody>();
		}

		if(carController == null){
			GTDebug.logErrorAlways("Not found MobileCarController",true);
		}

		if(carBody == null){
			GTDebug.logErrorAlways("Not found Rigidbody",true);
		}

	}
	
	void FixedUpdate () {
		if(carController && carBody){
			// Example: speedFactor 10 with fixedDeltaTime 0.02 adds 0.2 m/s per step, which is 10
			// m/s² while the accelerator is held.
			if(carBody.velocity.magnitude>0 && !carController.reverse && carController.accelKey ){
				// Adds along the car's own forward, so the gain follows its heading.
				carBody.velocity+= carBody.transform.forward * Time.fixedDeltaTime * speedFactor;
			}
		}
	}
}
