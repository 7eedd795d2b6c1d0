/*
 * Checks the player car's speed tuning, nitro, nitro UI and stop controller by adding the parts
 * each feature needs to the shared player car, setting velocities, throttle axes and gears, and
 * reading the state after whole frames. Speed is measured as the change in velocity x, because the
 * car heads along +x. The tuning and nitro helpers add components while their objects are
 * inactive, and errorsOf captures what a setup logs.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

public class CarTests : SceneTest {

	private readonly GameObject car;

	public CarTests(){
		car= playerCar();
	}

	private Rigidbody body { get { return car.GetComponent<Rigidbody>(); } }

	private Drivetrain drivetrain { get { return car.GetComponent<Drivetrain>(); } }

	private StopCarControllerInitializer holder { get { return car.GetComponent<StopCarControllerInitializer>(); } }

	private static void speedTuning(){
		GameObject tuning= new GameObject("CarSpeedTuning");
		// The object stays inactive while speedFactor is loaded, so the component starts with the
		// value already in place once it is activated.
		tuning.SetActive(false);
		Engine.Load(tuning.AddComponent<CarSpeedTuning>(), "speedFactor", 10f);
		tuning.SetActive(true);
	}

	[Fact]
	public void speedTuningGainsAlongTheCarHeading(){
		speedTuning();
		body.velocity= new Vector3(5, 0, 0);
		drivetrain.gear= 2;
		CrossPlatformInputManager.SetAxis("Throttle", 1);
		frames();
		// From 5 along +x, with full throttle in gear 2, one frame must add 0.2 along the car's
		// heading, giving 5.20.
		Assert.Equal("(5.20, 0.00, 0.00)", body.velocity.ToString());
	}

	[Fact]
	public void speedTuningGivesNoGainWithoutThrottleOrInReverse(){
		speedTuning();
		body.velocity= new Vector3(5, 0, 0);
		// The first frame has no throttle, and the second has throttle but no gear set, unlike the
		// gaining test; neither may change the 5 along x.
		frames();
		CrossPlatformInputManager.SetAxis("Throttle", 1);
		frames();
		Assert.Equal(5f, body.velocity.x);
	}

	[Fact]
	public void speedTuningWithoutPlayerOrItsPartsLogsTheErrorsAndStaysIdle(){
		Singleton<GameController>.Instance.Manager.Player= null;
		string errors= errorsOf(speedTuning);
		Assert.Contains("Not found MobileCarController", errors);
		// With no player, both lookups fail and both messages are logged.
		Assert.Contains("Not found Rigidbody", errors);

		GameObject bodyOnly= new GameObject("BodyOnly");
		bodyOnly.AddComponent<Rigidbody>().velocity= new Vector3(5, 0, 0);
		Singleton<GameController>.Instance.Manager.Player= bodyOnly;
		CrossPlatformInputManager.SetAxis("Throttle", 1);
		errors= errorsOf(speedTuning);
		Assert.Contains("Not found MobileCarController", errors);
		// A player that has only a Rigidbody logs just the missing controller, and even with full
		// throttle its velocity must stay at 5.
		Assert.DoesNotContain("Not found Rigidbody", errors);
		frames();
		Assert.Equal(5f, bodyOnly.GetComponent<Rigidbody>().velocity.x);
	}

	private Nitro nitro(int emitters= 2){
		// The car is switched off while the flame emitters and SelectedPlayerOrder are added, so
		// they start with all children present; Nitro is added last, on the running car moving at
		// 10 along x.
		car.SetActive(false);
		GameObject flames= new GameObject("NitroFlames");
		flames.transform.SetParent(car.transform);
		flames.AddComponent<NitroParticleEmitter>();
		for(int i= 0; i < emitters; i++){
			GameObject flame= new GameObject("Flame");
			flame.transform.SetParent(flames.transform);
			flame.AddComponent<EllipsoidParticleEmitter>();
		}
		car.AddComponent<SelectedPlayerOrder>();
		Singleton<CurrentPlayerSelector>.Instance.Selected= car.GetComponent<SelectedPlayerOrder>();
		car.SetActive(true);
		body.velocity= new Vector3(10, 0, 0);
		return car.AddComponent<Nitro>();
	}

	private float speedGain(){
		float before= body.velocity.x;
		frames();
		// Returns the change in velocity x over one frame.
		return body.velocity.x - before;
	}

	private bool flames { get { return car.transform.GetComponentInChildren<NitroParticleEmitter>().IsEmitted; } }

	[Fact]
	public void nitroBurstsThenPushesLessWhileDrainingWithFlames(){
		Nitro nitro= this.nitro();
		frames();
		nitro.activateNitro();
		// The burst frame must add 150 × 0.65 × 0.02 = 1.95, and the tank must drop from 4.5 by
		// 0.026.
		Assert.Equal(150f * 0.65f * 0.02f, speedGain(), 3);
		Assert.True(flames);
		Assert.Equal(4.5f - 0.026f, nitro.NitroLeft, 3);

		frames(44);
		// After 44 more frames the push falls to 60 × 0.65 × 0.02 = 0.78, still with nothing along
		// z.
		Assert.Equal(60f * 0.65f * 0.02f, speedGain(), 3);
		Assert.Equal(0f, body.velocity.z);
	}

	[Fact]
	public void nitroSwitchesOffWhenSlowOrEmptyStaysOffAndRefills(){
		Nitro nitro= this.nitro();
		nitro.activateNitro();
		frames();
		body.velocity= new Vector3(1, 0, 0);
		frames(2);
		// Two frames at speed 1 must switch off both the nitro and the flames.
		Assert.False(nitro.NitroEnable || flames);

		body.velocity= new Vector3(10, 0, 0);
		float left= nitro.NitroLeft;
		Assert.Equal(0f, speedGain(), 3);
		// Back at speed 10 the nitro stays off and gives no gain, and the tank refills by 0.02 / 8
		// = 0.0025 in that frame.
		Assert.Equal(left + 0.02f / 8f, nitro.NitroLeft, 4);

		Engine.Load(nitro, "nitroLeft", 0f);
		nitro.activateNitro();
		// With the tank loaded as empty, activateNitro has no effect.
		Assert.Equal(0f, speedGain(), 3);
		Assert.False(nitro.NitroEnable);
	}

	[Fact]
	public void nitroEmitterWithFewerThanTwoEmittersLogsAnError(){
		Assert.Contains("must have two emitters", errorsOf(() => nitro(1)));
	}

	private static Slider nitroUi<T>(out T ui) where T : MonoBehaviour {
		GameObject uiObject= new GameObject(typeof(T).Name);
		Slider slider= uiObject.AddComponent<Slider>();
		ui= uiObject.AddComponent<T>();
		if(ui is NitroWin){
			// The window's slider is set in the scene; the nitro slider finds its own.
			Engine.Load(ui, "slider", slider);
		}
		return slider;
	}

	[Fact]
	public void nitroUiShowsTheTankIsUsableAboveTheMinimumSpeedAndTurnsNitroOn(){
		Nitro nitro= this.nitro();
		NitroSlider nitroSlider;
		Slider slider= nitroUi(out nitroSlider);
		NitroWin window;
		Slider windowSlider= nitroUi(out window);
		frames();
		nitroSlider.activateNitro();
		frames(10);
		Assert.True(nitro.NitroEnable && slider.interactable && window.gameObject.activeInHierarchy);
		// The slider shows the tank as a fraction of 4.5, the level the burst test starts from,
		// and the window's slider mirrors it; the Slider clamps to 0..1, and the drain keeps the
		// value below 1.
		Assert.Equal(nitro.NitroLeft / 4.5f, slider.value, 4);
		Assert.Equal(slider.value, windowSlider.value);
		Assert.True(slider.value < 1f);

		nitro.deactivateNitro();
		body.velocity= new Vector3(1, 0, 0);
		frames();
		// Below the minimum speed the slider stops being interactable.
		Assert.False(slider.interactable);
		body.velocity= new Vector3(10, 0, 0);
		window.activateNitro();
		// The window turns nitro on at once, with no frame in between.
		Assert.True(nitro.NitroEnable);
	}

	[Fact]
	public void stopControllerFreezesTheCarAndDisablesTheOthers(){
		MobileCarController mobile= car.GetComponent<MobileCarController>();
		CrossPlatformInputManager.SetAxis("Throttle", 1);
		frames();
		body.velocity= new Vector3(10, 0, 0);
		holder.enabledStopController(new Vector3(0, 0, -50), Quaternion.identity);
		// Switching to the stop controller must disable the mobile controller and zero both its
		// throttle input and its throttle.
		Assert.Equal((false, 0f, 0f), (mobile.enabled, mobile.throttleInput, mobile.throttle));
		Assert.True(car.GetComponent<StopCarController>().enabled && car.GetComponent<SoundController>().paused);
		// The drivetrain must leave automatic, with the shifter on and stopForced set.
		Assert.Equal((false, true, true), (drivetrain.automatic, drivetrain.shifter, drivetrain.stopForced));
		frames(5);
		// Five frames later the car sits at the given point, with velo 0 in gear 1.
		Assert.Equal("(0.00, 0.00, -50.00)", car.transform.position.ToString());
		Assert.Equal((0f, 1), (drivetrain.velo, drivetrain.gear));
	}

	[Fact]
	public void racingStartHoldsTheCarKinematicAtTheLine(){
		body.velocity= new Vector3(10, 0, 0);
		// Passing true must hold the car kinematic at (3, 0, 0) with no speed, despite its
		// starting velocity of 10.
		holder.enabledStopControllerRacing(new Vector3(3, 0, 0), Quaternion.Euler(0, 90, 0), true);
		frames(5);
		Assert.True(body.isKinematic);
		Assert.Equal("(3.00, 0.00, 0.00)", car.transform.position.ToString());
		Assert.Equal(0f, body.velocity.magnitude);
	}

	[Fact]
	public void releaseHandsBackToTheMobileControllerInGearOneInTheGarageOrTwoInARace(){
		holder.enabledStopController(Vector3.zero, Quaternion.identity);
		CrossPlatformInputManager.SetAxis("Throttle", 1);
		holder.diasbledStopController(true);
		frames();
		// Releasing with true must select gear 1 and reset the Throttle axis to 0 within that
		// frame.
		Assert.Equal((1, 0f), (drivetrain.gear, CrossPlatformInputManager.GetAxisRaw("Throttle")));
		Assert.Equal((true, false, true), (car.GetComponent<MobileCarController>().enabled, car.GetComponent<StopCarController>().enabled, drivetrain.automatic));
		Assert.False(car.GetComponent<SoundController>().paused);
		Assert.Same(car.GetComponent<MobileCarController>(), drivetrain.carController);

		holder.enabledStopController(Vector3.zero, Quaternion.identity);
		CrossPlatformInputManager.SetAxis("Throttle", 1);
		holder.diasbledStopController();
		frames();
		// Releasing without the argument selects gear 2 and leaves the Throttle axis at 1.
		Assert.Equal((2, 1f), (drivetrain.gear, CrossPlatformInputManager.GetAxisRaw("Throttle")));
	}
}
