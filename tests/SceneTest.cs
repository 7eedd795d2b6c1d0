using System;
using System.IO;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

// The stand-in scene is shared, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization= true)]

/// <summary>
/// Each test starts from an empty scene and builds the part it needs, as a scene file would.
/// </summary>
public abstract class SceneTest {

	protected SceneTest(){
		Engine.ClearScene();
		CrossPlatformInputManager.SetAxis("Throttle", 0);
		CrossPlatformInputManager.SetAxis("Brake", 0);
	}

	protected static void frames(int count= 1){
		for(int i= 0; i < count; i++){
			Engine.RunFrame();
		}
	}

	/// <summary>
	/// The player's car heading along +x, registered with the game controller.
	/// </summary>
	protected static GameObject playerCar(){
		GameObject car= new GameObject("PlayerCar");
		car.SetActive(false);
		car.transform.rotation= Quaternion.Euler(0, 90, 0);
		car.AddComponent<Rigidbody>();
		car.AddComponent<Drivetrain>();
		car.AddComponent<CarDynamics>();
		car.AddComponent<SoundController>();
		car.AddComponent<MobileCarController>();
		car.AddComponent<StopCarControllerInitializer>();
		car.SetActive(true);
		Singleton<GameController>.Instance.Manager.Player= car;
		return car;
	}

	protected static GameObject mainCamera(){
		GameObject camera= new GameObject("Main Camera");
		camera.tag= "MainCamera";
		camera.AddComponent<Camera>();
		return camera;
	}

	protected static string errorsOf(Action action){
		TextWriter error= Console.Error;
		StringWriter captured= new StringWriter();
		Console.SetError(captured);
		try{
			action();
		}
		finally{
			Console.SetError(error);
		}
		return captured.ToString();
	}
}
