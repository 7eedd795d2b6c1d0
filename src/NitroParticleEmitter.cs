/*
 * Switches all ellipsoid particle emitters under this object on or off together and records the
 * state, which Nitro checks so it doesn't re-enable them every frame.
 */
using UnityEngine;

public class NitroParticleEmitter : MonoBehaviour {

	private ParticleEmitter[] nitroEmitters;

	private bool isEmitted;

	public bool IsEmitted {
		get {
			return isEmitted;
		}
	}
	
	void Awake () {
		nitroEmitters= GetComponentsInChildren<EllipsoidParticleEmitter>();

		// With fewer than two emitters it logs an error and skips the initial switch-off; emit
		// still drives any it found.
		if(nitroEmitters.Length < 2){
			GTDebug.logError ("must have two emitters");
		}
		else{
			emit (false);
		}
		
	}

	public void emit(bool show= true){
		foreach(ParticleEmitter p in nitroEmitters){
			p.emit= show;
		}

		isEmitted= show;
	}
}
