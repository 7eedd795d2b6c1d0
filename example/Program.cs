using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

/// <summary>
/// Plays the host's part: builds one scene as a scene file would, then runs frames through a short
/// race and prints what the game's scripts computed.
/// </summary>
public static class Program {

	private static readonly List<GameObject> roots= new List<GameObject>();

	// Roots are built inactive and switched on whole, so every Awake sees the finished scene.
	private static GameObject make(string name, GameObject parent= null){
		GameObject obj= new GameObject(name);
		if(parent != null){
			obj.transform.SetParent(parent.transform);
		}
		else{
			obj.SetActive(false);
			roots.Add(obj);
		}
		return obj;
	}

	private static RepositionableObject makeProp(string name, Vector3 position, bool hideWhenSoFar){
		GameObject prop= make(name);
		prop.transform.position= position;
		prop.AddComponent<MeshRenderer>();
		prop.AddComponent<RandomMeshColor>();
		RepositionableObject repositionable= prop.AddComponent<RepositionableObject>();
		Engine.Load(repositionable, "tags", new List<string> { "Player" });
		Engine.Load(repositionable, "hideWhenSoFar", hideWhenSoFar);
		Engine.Load(repositionable, "distanceToReset", 40f);
		return repositionable;
	}

	private static void frames(int count){
		for(int i= 0; i < count; i++){
			Engine.RunFrame();
		}
	}

	public static void Main(){
		GameController game= make("GameController").AddComponent<GameController>();
		GameObject races= make("MultiRaceManager");
		races.AddComponent<MultiRaceManager>();
		RaceManager race= make("CityRace", races).AddComponent<RaceManager>();
		CurrentPlayerSelector selector= make("CurrentPlayerSelector").AddComponent<CurrentPlayerSelector>();
		make("CarCamerasController").AddComponent<CarCamerasController>();
		GameObject mainCamera= make("Main Camera");
		mainCamera.tag= "MainCamera";
		mainCamera.AddComponent<Camera>();
		GameObject ground= make("Ground");
		ground.transform.position= new Vector3(0, -0.5f, 0);
		ground.AddComponent<BoxCollider>().size= new Vector3(2000, 1, 2000);
		CheckPointItem checkpoint= make("CheckPoint").AddComponent<CheckPointItem>();
		checkpoint.transform.position= new Vector3(50, 4, 0);

		// The player car, heading along +x.
		GameObject car= make("PlayerCar");
		car.tag= "Player";
		car.transform.rotation= Quaternion.Euler(0, 90, 0);
		Rigidbody body= car.AddComponent<Rigidbody>();
		Drivetrain drivetrain= car.AddComponent<Drivetrain>();
		car.AddComponent<CarDynamics>();
		SoundController sound= car.AddComponent<SoundController>();
		car.AddComponent<MobileCarController>();
		StopCarControllerInitializer holder= car.AddComponent<StopCarControllerInitializer>();
		Nitro nitro= car.AddComponent<Nitro>();
		PlayerCar playerCar= car.AddComponent<PlayerCar>();
		Engine.Load(playerCar, "cityCubeMap", new Cubemap { name= "city" });
		Engine.Load(playerCar, "garageCubeMap", new Cubemap { name= "garage" });
		Engine.Load(car.AddComponent<CarSpeedTuning>(), "speedFactor", 2f);
		Engine.Load(car.AddComponent<CustomCameraYawAngle>(), "customCarDistance", 6f);
		selector.Selected= car.AddComponent<SelectedPlayerOrder>();
		make("Collider", car).AddComponent<MeshCollider>();
		make("Body", car).AddComponent<MeshCollider>();
		MeshRenderer carRenderer= make("Body", make("Prefab", car)).AddComponent<MeshRenderer>();
		carRenderer.materials= new[] { new Material(), new Material() };
		NitroParticleEmitter flames= make("NitroFlames", car).AddComponent<NitroParticleEmitter>();
		make("FlameLeft", flames.gameObject).AddComponent<EllipsoidParticleEmitter>();
		make("FlameRight", flames.gameObject).AddComponent<EllipsoidParticleEmitter>();
		game.Manager.Player= car;

		GameObject aiCar= make("AICar");
		aiCar.transform.position= new Vector3(0, 0, 6);
		aiCar.transform.rotation= Quaternion.Euler(0, 90, 0);
		aiCar.AddComponent<Rigidbody>();
		aiCar.AddComponent<Drivetrain>();
		SoundController aiSound= aiCar.AddComponent<SoundController>();
		AI_CarController ai= aiCar.AddComponent<AI_CarController>();
		RacerRegister aiRegister= aiCar.AddComponent<RacerRegister>();

		RepositionableObject cone= makeProp("Cone", new Vector3(60, 0, 1), true);
		RepositionableObject barrier= makeProp("Barrier", new Vector3(-30, 0, 3), false);
		RepositionableObject farSign= makeProp("FarSign", new Vector3(700, 0, 0), true);

		GameObject sliderObject= make("NitroSlider");
		Slider slider= sliderObject.AddComponent<Slider>();
		NitroSlider nitroSlider= sliderObject.AddComponent<NitroSlider>();
		GameObject window= make("NitroWin");
		Slider windowSlider= make("Fill", window).AddComponent<Slider>();
		Engine.Load(window.AddComponent<NitroWin>(), "slider", windowSlider);
		make("InteractiveObjectsManager").AddComponent<InteractiveObjectsManager>();

		foreach(GameObject root in roots){
			root.SetActive(true);
		}

		Func<string> aiState= () => $"throttle {ai.throttleInput:F2}, brake {ai.brakeInput:F2}, steer {ai.steerInput:F2}, handbrake {ai.handbrakeInput:F2}, gear {ai.drivetrain.gear}";
		Func<RepositionableObject, string> propState= p => $"{p.name} active {p.gameObject.activeInHierarchy}, shown {p.GetComponent<MeshRenderer>().enabled}, at {p.transform.position}, resets {p.RespositionedTimes}";
		Func<string> carState= () => $"at {car.transform.position}, velocity {body.velocity}, {drivetrain.velo * 3.6f:F1} km/h, gear {drivetrain.gear}, kinematic {body.isKinematic}, sounds paused {sound.paused}";
		Func<string> nitroState= () => $"nitro {nitro.NitroEnable}, tank {nitro.NitroLeft:F2}, flames {flames.IsEmitted}, slider {slider.value:F2} usable {slider.interactable}, window {windowSlider.value:F2}";

		Color coneColor= cone.GetComponent<MeshRenderer>().material.color;
		Console.WriteLine($"Cone colour: {coneColor.r:F2} {coneColor.g:F2} {coneColor.b:F2}");
		checkpoint.AlignToTerrain();
		Console.WriteLine("Checkpoint snapped to the ground: " + checkpoint.transform.position);

		holder.enabledStopControllerRacing(Vector3.zero, Quaternion.Euler(0, 90, 0), true);
		frames(10);
		Console.WriteLine("Held at the start line: " + carState());
		Console.WriteLine("AI before the start: " + aiState());
		Console.WriteLine("Camera behind the car: " + mainCamera.transform.position);
		Console.WriteLine("Props: " + propState(cone) + "; " + propState(farSign));

		race.IsRaceStarted= true;
		holder.diasbledStopController();
		CrossPlatformInputManager.SetAxis("Throttle", 1);
		ai.m_throttle= 1;
		ai.m_steer= 0.3f;
		// The vehicle physics would roll the car off the line; the host gives it that first push.
		body.velocity= car.transform.forward * 5f;
		frames(1);
		Console.WriteLine("Race started, control handed back: " + carState());
		frames(49);
		Console.WriteLine("Throttle held for a second: " + carState());
		Console.WriteLine("AI racing: " + aiState());

		nitroSlider.activateNitro();
		frames(10);
		Console.WriteLine("Nitro through the slider: " + nitroState() + "; " + carState());
		while(car.transform.position.x < cone.transform.position.x){
			frames(1);
		}
		cone.gameObject.SendMessage("OnCollisionEnter", new Collision(car));
		cone.GetComponent<Rigidbody>().velocity= new Vector3(0, 2, 4);
		frames(1);
		Console.WriteLine("Cone hit: " + propState(cone));
		frames(40);
		Console.WriteLine("Nitro after the burst: " + nitroState() + "; " + carState());
		while(nitro.NitroEnable){
			frames(1);
		}
		Console.WriteLine("Nitro spent: " + nitroState());
		Console.WriteLine("Props: " + propState(cone) + "; " + propState(farSign) + "; " + propState(barrier));

		aiRegister.IsRacerFinished= true;
		game.Manager.Paused= true;
		frames(1);
		Console.WriteLine("AI finished, game paused: " + aiState() + ", sounds paused " + aiSound.paused + ", wind volume " + aiSound.windVolume);
		game.Manager.Paused= false;

		holder.enabledStopController(new Vector3(0, 0, -100), Quaternion.identity);
		playerCar.ChangeCubeMap(true);
		playerCar.enablePerfectColliderDisableDriving();
		frames(1);
		Console.WriteLine("Frozen in the garage: " + carState() + ", stop controller " + car.GetComponent<StopCarController>().enabled);
		Console.WriteLine("Garage look: cubemap " + carRenderer.materials[1].GetTexture("_Cube").name + ", detailed collider " + playerCar.PerfectCollider.enabled);
		playerCar.enableDrivingColliderDisablePerfect();
		holder.diasbledStopController(true);
		frames(1);
		Console.WriteLine("Released in the garage: " + carState() + ", throttle axis " + CrossPlatformInputManager.GetAxisRaw("Throttle") + ", mobile " + car.GetComponent<MobileCarController>().enabled);
	}
}
