using UnityEngine;

public class NitroParticleEmitter : MonoBehaviour {

	private ParticleEmitter[] NitroEmitters;

	private bool isEmitted;

	public bool IsEmitted {
		get {
			return isEmitted;
		}
	}
	
	void Awake () {
		// Only ellipsoid emitters are collected, though the array is typed as the base emitter.
		NitroEmitters= GetComponentsInChildren<EllipsoidParticleEmitter>();

		// With fewer than two emitters the initial emit(false) is skipped, so isEmitted stays
		// false.
		if(NitroEmitters.Length < 2){
			GTDebug.logError ("must have two emitters");
		}
		else{
			emit (false);
		}
		
	}

	/// <summary>
	/// Sets every emitter and records the state so callers can avoid re-toggling each frame.
	/// </summary>
	public void emit(bool show= true){
		foreach(ParticleEmitter p in NitroEmitters){
			p.emit= show;
		}

		isEmitted= show;
	}
}
