/*
 * Builds small scenes for checkpoint items, the custom camera distance, repositionable props, the
 * player car's colliders and cubemaps, and random prop colours. It then checks where objects end
 * up and what is enabled after frames or direct calls. All prop tests use the layout built by
 * prop, which keeps the player object in a field so that collisions can come from it. activeAt
 * moves a prop and reports whether it is active after one frame. The last test pins the constant
 * keys, prices and sound ids of the settings classes.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class SceneTests : SceneTest {

	private static CheckPointItem itemOverGround(){
		GameObject ground= new GameObject("Ground");
		// The box is 1 high and centred at y -0.5, so its top is at y 0, ten units below the item.
		ground.transform.position= new Vector3(0, -0.5f, 0);
		ground.AddComponent<BoxCollider>().size= new Vector3(100, 1, 100);
		CheckPointItem item= new GameObject("CheckPoint").AddComponent<CheckPointItem>();
		item.transform.position= new Vector3(3, 10, 4);
		return item;
	}

	[Fact]
	public void itemSnapsHalfAUnitAboveTheGroundOrToTheFallbackOnAMiss(){
		CheckPointItem item= itemOverGround();
		item.AlignToTerrain();
		// The item must settle half a unit above that top.
		Assert.Equal("(3.00, 0.50, 4.00)", item.transform.position.ToString());

		Vector3 from= new Vector3(3, 10, 4);
		item.CastToCollider(from, Vector3.down, 0, 5);
		Assert.Equal("(3.00, 0.50, 4.00)", item.transform.position.ToString());
		item.CastToCollider(from, Vector3.down, 2, 5);
		// Only the call with 2 and 5 ends away from the ground, at y 8.5; the other two land at
		// 0.5.
		Assert.Equal("(3.00, 8.50, 4.00)", item.transform.position.ToString());
		item.CastToCollider(from, Vector3.down, 2, 20);
		Assert.Equal("(3.00, 0.50, 4.00)", item.transform.position.ToString());
	}

	[Fact]
	public void customCameraDistanceKeepsTheMainCameraBehindThePlayerCar(){
		GameObject car= playerCar();
		car.transform.position= new Vector3(10, 0, 0);
		GameObject camera= mainCamera();
		CustomCameraYawAngle custom= car.AddComponent<CustomCameraYawAngle>();
		Engine.Load(custom, "customCarDistance", 4f);
		Engine.Load(custom, "customDistanceMultiplator", 1.5f);
		frames();
		// The car at x 10 faces +x, so with a distance of 4 times the multiplier of 1.5, the
		// camera sits 6 behind it, at x 4.
		Assert.Equal("(4.00, 0.00, 0.00)", camera.transform.position.ToString());
	}

	/// <summary>
	/// Set by prop, so that tests can send collisions from the player.
	/// </summary>
	private GameObject player;

	// A camera at the origin looking along +z, the player beside it, and a prop with a listed tag.
	private RepositionableObject prop(Vector3 position, bool hideWhenSoFar= true){
		mainCamera();
		player= new GameObject("Player");
		player.tag= "Player";
		Singleton<GameController>.Instance.Manager.Player= player;
		GameObject propObject= new GameObject("Cone");
		// The prop stays inactive while its tags and hideWhenSoFar are loaded, so it starts with
		// them in place; only Player is listed, so only collisions from the player object count.
		propObject.SetActive(false);
		propObject.transform.position= position;
		propObject.AddComponent<MeshRenderer>();
		RepositionableObject repositionable= propObject.AddComponent<RepositionableObject>();
		Engine.Load(repositionable, "tags", new List<string> { "Player" });
		Engine.Load(repositionable, "hideWhenSoFar", hideWhenSoFar);
		propObject.SetActive(true);
		// The manager is created only after the prop is active.
		new GameObject("InteractiveObjectsManager").AddComponent<InteractiveObjectsManager>();
		return repositionable;
	}

	private static bool activeAt(RepositionableObject prop, Vector3 position){
		prop.transform.position= position;
		frames();
		return prop.gameObject.activeInHierarchy;
	}

	[Fact]
	public void propThatHidesIsOnWhenCloseOrOnScreenWithinTheFarDistance(){
		RepositionableObject cone= prop(new Vector3(0, 0, 100));
		Assert.True(activeAt(cone, new Vector3(0, 0, 100)));
		// Ahead at 100 the cone shows, but at 400 it is beyond the far distance and hides.
		Assert.False(activeAt(cone, new Vector3(0, 0, 400)));
		Assert.False(activeAt(cone, new Vector3(0, 0, -100)));
		// Behind the camera it hides at 100 away, yet shows at 40 because it is close.
		Assert.True(activeAt(cone, new Vector3(0, 0, -40)));
	}

	[Fact]
	public void propThatWasHitOrNeverHidesOnlyShowsOrHidesItsMeshes(){
		RepositionableObject cone= prop(new Vector3(0, 0, -60), false);
		frames();
		Assert.True(cone.gameObject.activeInHierarchy);
		// With hideWhenSoFar off, the cone behind the camera stays active and only its mesh
		// renderer is turned off.
		Assert.False(cone.GetComponent<MeshRenderer>().enabled);

		Engine.Load(cone, "hideWhenSoFar", true);
		cone.gameObject.SendMessage("OnCollisionEnter", new Collision(player));
		frames();
		Assert.True(cone.gameObject.activeInHierarchy);
		// Once the player has hit it, the object stays active even with hiding back on, and only
		// its mesh is shown or hidden.
		Assert.False(cone.GetComponent<MeshRenderer>().enabled);
	}

	[Fact]
	public void hitPropResetsOnlyOffScreenAndFarFromWhatHitIt(){
		RepositionableObject cone= prop(new Vector3(0, 0, 150));
		cone.gameObject.SendMessage("OnCollisionEnter", new Collision(new GameObject("Unlisted")));
		// A collision from an object without a listed tag does not mark the cone as hit.
		Assert.False(cone.Collisioned);

		cone.gameObject.SendMessage("OnCollisionEnter", new Collision(player));
		cone.transform.position= new Vector3(0, 0, 200);
		frames();
		cone.transform.position= new Vector3(0, 0, -50);
		frames();
		// Neither being ahead at 200 nor being close behind at 50 resets the hit cone.
		Assert.Equal(0, cone.RespositionedTimes);

		Rigidbody body= cone.GetComponent<Rigidbody>();
		body.velocity= new Vector3(0, 0, -10000);
		// The huge backward velocity gets one frame to act before the check.
		frames();
		Assert.Equal("(0.00, 0.00, 150.00)", cone.transform.position.ToString());
		// The reset puts the cone back at its start, (0, 0, 150), with its motion stopped and the
		// count at 1.
		Assert.Equal((0f, 0f, 1), (body.velocity.magnitude, body.angularVelocity.magnitude, cone.RespositionedTimes));
	}

	[Fact]
	public void playerCarFindsItsCollidersSwapsThemAndSetsCubemaps(){
		GameObject car= new GameObject("PlayerCar");
		car.SetActive(false);
		Rigidbody body= car.AddComponent<Rigidbody>();
		PlayerCar playerCar= car.AddComponent<PlayerCar>();
		Cubemap city= new Cubemap(), garage= new Cubemap();
		Engine.Load(playerCar, "cityCubeMap", city);
		Engine.Load(playerCar, "garageCubeMap", garage);
		GameObject prefab= new GameObject("Prefab"), carBody= new GameObject("Body");
		// Collider, Body and Prefab each get a MeshCollider; the second Body, under Prefab,
		// carries only the renderer with two materials.
		foreach(GameObject part in new[] { new GameObject("Collider"), new GameObject("Body"), prefab }){
			part.transform.SetParent(car.transform);
			part.AddComponent<MeshCollider>();
		}
		carBody.transform.SetParent(prefab.transform);
		MeshRenderer renderer= carBody.AddComponent<MeshRenderer>();
		renderer.materials= new[] { new Material(), new Material() };
		car.SetActive(true);
		// The collider named Collider must start enabled and the one named Body disabled.
		Assert.Equal("Collider Body True False", string.Join(" ", playerCar.DrivingCollider.name, playerCar.PerfectCollider.name, playerCar.DrivingCollider.enabled, playerCar.PerfectCollider.enabled));

		playerCar.enablePerfectColliderDisableDriving();
		// Enabling the perfect collider also makes the body kinematic, and the reverse call clears
		// that again.
		Assert.Equal((false, true, true), (playerCar.DrivingCollider.enabled, playerCar.PerfectCollider.enabled, body.isKinematic));
		playerCar.enableDrivingColliderDisablePerfect();
		Assert.Equal((true, false, false), (playerCar.DrivingCollider.enabled, playerCar.PerfectCollider.enabled, body.isKinematic));

		playerCar.ChangeCubeMap(true);
		// Passing true puts the garage cubemap in every material's _Cube slot, and the default
		// call restores the city one.
		Assert.All(renderer.materials, m => Assert.Same(garage, m.GetTexture("_Cube")));
		playerCar.ChangeCubeMap();
		Assert.All(renderer.materials, m => Assert.Same(city, m.GetTexture("_Cube")));
	}

	[Fact]
	public void randomColoursAreMatteAndOpaque(){
		// A raw random colour spreads its channels by more than half one time in two; matte ones never do.
		for(int i= 0; i < 20; i++){
			GameObject prop= new GameObject("Cone");
			prop.SetActive(false);
			MeshRenderer renderer= prop.AddComponent<MeshRenderer>();
			prop.AddComponent<RandomMeshColor>();
			prop.SetActive(true);
			Color color= renderer.material.color;
			float[] channels= { color.r, color.g, color.b };
			// Each colour must be fully opaque, with its channels at most 0.5 apart.
			Assert.Equal(1f, color.a);
			Assert.InRange(channels.Max() - channels.Min(), 0f, 0.5f);
		}
	}

	[Fact]
	public void settingsKeysPricesAndSoundIdsKeepTheirValues(){
		// The settings class must stay assignable to GameSettings.
		Assert.IsAssignableFrom<GameSettings>(new CDSettings());
		// The literal values are pinned, so a change to any key, price or sound id fails here.
		Assert.Equal(new[] { "pp_selected_control", "pp_speed_unit", "pp_abs_active", "pp_esp_active", "pp_tcs_active", "pp_distance_traveled" },
			new[] { CDSettings.PP_SELECTED_CONTROL, CDSettings.PP_SELECTED_SPEED_UNIT, CDSettings.PP_ABS_ACTIVE, CDSettings.PP_ESP_ACTIVE, CDSettings.PP_TCS_ACTIVE, CDSettings.PP_DISTANCE_TRAVELED });
		Assert.Equal((100, 500), (CDSettings.BILLS_REWARD_FOR_WATCHING_VIDEO, CDSettings.PAINT_CAR_PRICE));
		Assert.Equal(new[] { "bsi_000300", "bsi_000305", "bsi_000311", "bsi_000314", "bsi_000400" },
			new[] { CDSoundIDs.FX_ENGINE_THROTTLE, CDSoundIDs.FX_SKID, CDSoundIDs.FX_WIND, CDSoundIDs.FX_ROLLING_NOISE_OFFROAD, CDSoundIDs.FX_GET_MONEY });
	}
}
