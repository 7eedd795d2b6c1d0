/*
 * Runs an AI car frame by frame under a race nested in a MultiRaceManager and checks the inputs
 * and gear it hands on. The tests change the race flags, RacerRegister states or the driver
 * fields, and the last test pauses the game through the GameController singleton.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class AiTests : SceneTest {

	private readonly RaceManager race;

	private readonly AI_CarController ai;

	private readonly RacerRegister register;

	public AiTests(){
		GameObject races= new GameObject("MultiRaceManager");
		races.AddComponent<MultiRaceManager>();
		GameObject raceObject= new GameObject("Race");
		raceObject.transform.SetParent(races.transform);
		race= raceObject.AddComponent<RaceManager>();
		GameObject car= new GameObject("AICar");
		car.AddComponent<Rigidbody>();
		car.AddComponent<Drivetrain>();
		car.AddComponent<SoundController>();
		ai= car.AddComponent<AI_CarController>();
		register= car.AddComponent<RacerRegister>();
		// Gear 3 is the baseline that the first test expects to survive a racing frame unchanged.
		ai.drivetrain.gear= 3;
	}

	[Fact]
	public void racingPassesTheDriverInputAndBrakingGivesNoThrottle(){
		race.IsRaceStarted= true;
		ai.m_throttle= 1;
		ai.m_steer= 0.5f;
		frames();
		Assert.Equal((1f, 0f, 0.5f, 0f, 3), (ai.throttle, ai.brake, ai.steerInput, ai.handbrakeInput, ai.drivetrain.gear));

		ai.m_brake2= 1;
		frames();
		// Once m_brake2 is 1, the throttle of 1 is dropped to 0 and full braking is expected.
		Assert.Equal((0f, 1f), (ai.throttle, ai.brake));
	}

	[Fact]
	public void raceStatesOverrideTheDriver(){
		ai.m_throttle= 1;
		ai.m_steer= 0.5f;
		frames();
		// Before the race starts, the driver's throttle of 1 and steer of 0.5 are ignored, and
		// fixed inputs are expected: 0.8 throttle, no steering, full handbrake and gear 1.
		Assert.Equal((0.8f, 0f, 1f, 1), (ai.throttleInput, ai.steerInput, ai.handbrakeInput, ai.drivetrain.gear));

		race.IsRaceStarted= true;
		register.IsRacerFinished= true;
		frames();
		Assert.Equal((0f, 0f, 0.5f, 1), (ai.throttleInput, ai.steerInput, ai.handbrakeInput, ai.drivetrain.gear));

		Engine.Load(race, "aiContinuesAfterFinish", true);
		frames();
		Assert.Equal((1f, 0.5f, 0f), (ai.throttleInput, ai.steerInput, ai.handbrakeInput));

		register.IsRacerDestroyed= true;
		frames();
		Assert.Equal((0f, 1f, 1), (ai.throttleInput, ai.handbrakeInput, ai.drivetrain.gear));
		// A destroyed racer's steering has no fixed expected value, so only its range is checked.
		Assert.InRange(ai.steerInput, -1f, 1f);
	}

	[Fact]
	public void reversingThenSecondGearOnceRequestedGearOnceAndBraking(){
		race.IsRaceStarted= true;
		ai.isReversing= true;
		ai.m_brake2= 0.6f;
		frames();
		// While reversing, the brake amount of 0.6 is expected as throttle input, in gear 0.
		Assert.Equal((0.6f, 0), (ai.throttleInput, ai.drivetrain.gear));

		ai.isReversing= false;
		ai.m_brake2= 0;
		frames();
		Assert.Equal(2, ai.drivetrain.gear);
		// Only a finished racer that goes on keeps its driver's gear request.
		register.IsRacerFinished= true;
		Engine.Load(race, "aiContinuesAfterFinish", true);
		ai.m_gear= 4;
		frames();
		Assert.Equal(4, ai.drivetrain.gear);
		ai.drivetrain.gear= 3;
		// m_gear still holds 4, yet a gear set directly to 3 must last through a frame, so the
		// request is applied once rather than on every frame.
		frames();
		Assert.Equal(3, ai.drivetrain.gear);

		ai.isBraking= true;
		frames();
		Assert.Equal(1f, ai.brakeInput);
	}

	[Fact]
	public void soundsPauseWithTheGameAndVolumesAreHalvedOnce(){
		SoundController sound= ai.GetComponent<SoundController>();
		Singleton<GameController>.Instance.Manager.Paused= true;
		frames(3);
		Assert.True(sound.paused);
		// After three paused frames, every public field whose name contains Volume must read 0.5,
		// and Distinct collapses them to that one value.
		Assert.Equal(new object[] { 0.5f }, typeof(SoundController).GetFields().Where(f => f.Name.Contains("Volume")).Select(f => f.GetValue(sound)).Distinct());

		Singleton<GameController>.Instance.Manager.Paused= false;
		frames();
		Assert.False(sound.paused);
	}
}
