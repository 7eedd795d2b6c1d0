/*
 * Feeds a car's drivetrain from public fields that other code sets (m_throttle, m_brake2, m_steer,
 * m_gear, isReversing, isBraking) instead of from player input. GetInput reads those fields and
 * then overrides them by race state, taken from the current race manager and this object's
 * RacerRegister: the car is held before the start, parked after finishing and steered randomly
 * once destroyed. The reversing and braking flags are applied after that race-state branch, so
 * they take priority over it. On the first call it also halves this car's SoundController volumes,
 * and it does this only once.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class AI_CarController : CarController {
    public RacerRegister RaceRegister;

	[HideInInspector]
	public float m_throttle;
	
	[HideInInspector]
	public float m_brake2;
	
	[HideInInspector]
	public float m_steer;

	[HideInInspector]
	public float m_handbrakeInput;
	
	/// <summary>
	/// A positive value is a one-shot gear request: the next GetInput consumes it and resets it to
	/// 0.
	/// </summary>
	public int m_gear;

	[HideInInspector]
	public bool isReversing;

	[HideInInspector]
	public bool isBraking;

	[HideInInspector]
	public bool isPreviouslyReversed;

	private bool isReduceVol=false;

	protected override void GetInput(out float throttleInput, out float brakeInput, out float steerInput, out float handbrakeInput,out float clutchInput, out bool startEngineInput, out int targetGear)
	{
		// The brake uses the magnitude of m_brake2, and any nonzero brake zeroes the throttle. The
		// signed value is reused as reverse throttle further down.
		brakeInput= Mathf.Abs(m_brake2);
		throttleInput = m_throttle;

		if(brakeInput != 0){
			throttleInput= 0;
		}
		steerInput = m_steer;

		handbrakeInput = 0f;

		clutchInput=0;
		startEngineInput=true;

		if(m_gear>0){
			targetGear= m_gear;
			m_gear=0;
		}
		else{
			targetGear = drivetrain.gear;
		}

        // RaceRegister is fetched again on every call when the component exists; otherwise the
        // field keeps whatever value it already had.
        if (GetComponent<RacerRegister>())
        {
            RaceRegister=GetComponent<RacerRegister>();
        }

		// When the race is live and the racer is still active, the gear follows the drivetrain's
		// current gear, which overrides an m_gear request taken above.
		if(Singleton<MultiRaceManager>.Instance.getCurrentRaceManager().IsRaceStarted && !RaceRegister.IsRacerFinished && !RaceRegister.IsRacerDestroyed){
			handbrakeInput = 0.0f;
			targetGear = drivetrain.gear;
		}
		else if (RaceRegister.IsRacerFinished && !Singleton<MultiRaceManager>.Instance.getCurrentRaceManager().AiContinuesAfterFinish && !RaceRegister.IsRacerDestroyed && !Singleton<MultiRaceManager>.Instance.getCurrentRaceManager().PlayerContinuesAfterFinish)
        {//if racerIsFinished AND Race doesn't continue after finish AND racer didn't crash then...
			steerInput = 0;
			throttleInput=0;
			handbrakeInput= 0.5f;
			targetGear=1;
        } 
		else if( Singleton<MultiRaceManager>.Instance.getCurrentRaceManager().IsRaceStarted && RaceRegister.IsRacerDestroyed){
			// A destroyed racer gets a new random steer value on each call, plus full handbrake in
			// first gear.
			steerInput= UnityEngine.Random.Range(-1f,1f);
			throttleInput=0;
			handbrakeInput= 1.0f;
			targetGear=1;
		}else if(!Singleton<MultiRaceManager>.Instance.getCurrentRaceManager().IsRaceStarted){
			steerInput = 0;
			throttleInput= 0.8f;
			targetGear=1;
			handbrakeInput= 1.0f;
		}


		// Reversing selects gear 0 and uses m_brake2 as throttle; this line clears the inherited
		// brake field, not brakeInput.
		if(isReversing){
			isPreviouslyReversed=true;
			targetGear=0;
			throttleInput= m_brake2;
			brake=0.0f;
		}

		// On the first call after reversing stops, the car jumps to gear 2 once, then the flag is
		// cleared.
		if(isPreviouslyReversed && !isReversing){
			targetGear= 2;
			isPreviouslyReversed=false;
		}

		// Runs last, so isBraking forces full brake even while reversing.
		if(isBraking){
			brakeInput=1;
		}

		if(GetComponent<SoundController>()){
			GetComponent<SoundController>().pauseSounds(Singleton<GameController>.Instance.Manager.Paused );
		}

		// The flag limits halving to one call per component; without it the volumes would keep
		// halving toward zero.
		if(!isReduceVol){
			reduceVolume();
			isReduceVol=true;
		}
	}


	/// <summary>
	/// Halves thirteen volume fields, for example 1.0 becomes 0.5. It does nothing when there is no
	/// SoundController, yet the caller still sets the flag.
	/// </summary>
	private void reduceVolume(){
		SoundController soundIA= GetComponent<SoundController>();

		if(soundIA != null){
			soundIA.ABSTriggerVolume/=2;
			soundIA.brakeNoiseVolume/=2;
			soundIA.crashHighVolume/=2;
			soundIA.crashLowVolume/=2;
			soundIA.engineNoThrottleVolume/=2;
			soundIA.engineThrottleVolume/=2;
			soundIA.scrapeNoiseVolume/=2;
			soundIA.shiftTriggerVolume/=2;
			soundIA.skidVolume/=2;
			soundIA.startEngineVolume/=2;
			soundIA.transmissionVolume/=2;
			soundIA.transmissionVolumeReverse/=2;
			soundIA.windVolume/=2;

		}
	}
}
