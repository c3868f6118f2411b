// The game's scenes, built in code as the saved scenes would hold them: the objects that the
// scripts' fields and look-ups name, wired to those fields. Blank placeholders, no art.
using UnityEngine;
using UnityEngine.UI;

public static partial class Host
{
	static GameObject Obj(string name, Transform parent = null, string tag = "Untagged")
	{
		var o = new GameObject(name) { tag = tag };
		o.transform.parent = parent;
		return o;
	}

	static T Add<T>(string name, Transform parent = null) where T : Component, new() => Obj(name, parent).AddComponent<T>();

	static T Hidden<T>(T component) where T : Component
	{
		component.gameObject.SetActive(false);
		return component;
	}

	static Button NewButton(string name)
	{
		var button = Add<Button>(name);
		button.gameObject.AddComponent<Image>();
		return button;
	}

	/// <summary>The car shop: the cars on a turntable, their stats and prices, buying and the start of a race.</summary>
	static void Shop()
	{
		var ui = Add<UIManagerShopScript>("UIManager");
		ui.gameObject.AddComponent<AudioSource>();
		ui.Sound_Click = new AudioClip { name = "Sound_Click" };
		var showcase = Add<showcaseControl>("Showcase");
		showcase.rotationSpeed = 4;
		ui.PlayerCars = new GameObject[5];
		for (int i = 0; i < 5; i++)
			ui.PlayerCars[i] = Obj("PlayerCar" + (i + 1), showcase.transform);
		ui.lock_image = Hidden(Add<Image>("lock_image"));
		ui.buy_image = Hidden(Add<Image>("buy_image"));
		ui.lowcash_image = Hidden(Add<Image>("lowcash_image"));
		ui.play_button = NewButton("play_button");
		ui.buy_button = Hidden(NewButton("buy_button"));
		ui.Text_PriceTag = Add<Text>("Text_PriceTag", ui.buy_button.transform);
		ui.next_button = NewButton("next_button");
		ui.previous_button = NewButton("previous_button");
		ui.back_button = NewButton("back_button");
		ui.cash = Add<Text>("cash");
		ui.Image_LoadingBar = Add<Image>("Image_LoadingBar");
		ui.Image_LoadingBar.transform.localScale = new Vector3(0, 1, 1);
		ui.Text_Loading = Add<Text>("Text_Loading");
		ui.Text_TopSpeed = Add<Text>("Text_TopSpeed");
		ui.Text_Acceleration = Add<Text>("Text_Acceleration");
		ui.Text_Steering = Add<Text>("Text_Steering");
		ui.Text_Brake = Add<Text>("Text_Brake");
	}

	/// <summary>The race: the player's cars, the race screen, its repair shop, the opponent spawner.</summary>
	static void ECDPlayScene()
	{
		// The repair shop picks the player's car, so it starts before the race screen looks the car up.
		var shop = Add<RepairShopScript>("RepairShop");
		var cars = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			cars[i] = Obj("PlayerCar" + (i + 1), null, "PlayerCar");
			cars[i].transform.position = new Vector3(0, 0.5f, 0);
			cars[i].AddComponent<Rigidbody>();
			cars[i].AddComponent<Collider>();
			Add<Camera>("Camera_DriverView", cars[i].transform).gameObject.tag = "DriverCamera";
		}
		shop.PlayerCar1 = cars[0];
		shop.PlayerCar2 = cars[1];
		shop.PlayerCar3 = cars[2];
		shop.PlayerCar4 = cars[3];
		shop.PlayerCar5 = cars[4];
		var ui = Add<InputManagerPlaySceneScript>("InputManager");
		ui.Camera_Main = Add<Camera>("Camera_Main").gameObject;
		shop.RepairShopCamera = Add<Camera>("RepairShopCamera");
		shop.RepairShopCamera.enabled = false;
		ui.Repair_Shop_Button = NewButton("Repair_Shop_Button");
		ui.Pause_Button = shop.Button_Pause = NewButton("Pause_Button");
		ui.Camera_Button = NewButton("Camera_Button");
		ui.ReSpawn_Button = NewButton("ReSpawn_Button");
		ui.RaceButton = NewButton("RaceButton");
		ui.ReverseButton = NewButton("ReverseButton");
		ui.BrakeButton = NewButton("BrakeButton");
		shop.Button_Repair = NewButton("Button_Repair");
		ui.Image_Pause = Add<Image>("Image_Pause");
		ui.Image_GameOver = Add<Image>("Image_GameOver");
		ui.Image_LevelComplete = Add<Image>("Image_LevelComplete");
		ui.Image_UpperBar = Add<Image>("Image_UpperBar");
		ui.Text_Speed = Add<Text>("Text_Speed");
		shop.Image_FulBarFull = Add<Image>("Image_FulBarFull");
		shop.tex = new Texture { name = "tex" };
		var spawner = Add<shootC>("OpponentSpawner");
		spawner.gameObject.AddComponent<Collider>();
		spawner.Instantiate_Position = Obj("SpawnPoint", spawner.transform).transform;
		spawner.Instantiate_Position.position = new Vector3(100, 0.5f, 50);
		spawner.cars = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			// Prefabs: assets that are copied into the scene, not objects of it.
			spawner.cars[i] = Obj("OpponentCar" + (i + 1));
			spawner.cars[i].AddComponent<Rigidbody>();
			spawner.cars[i].AddComponent<Collider>();
			Engine.Objects.Remove(spawner.cars[i]);
		}
		Add<RotationHelper>("Rotor");
	}

	/// <summary>The multiplayer race screen and its minimap.</summary>
	static void NetworkTest()
	{
		var ui = Add<UIManagerScript>("UIManager");
		ui.Image_YouLose = Add<Image>("Image_YouLose").gameObject;
		ui.Image_YouWon = Add<Image>("Image_YouWon").gameObject;
		ui.RespawnButton = NewButton("RespawnButton").gameObject;
		ui.RankText = Obj("RankText");
		ui.RankText.AddComponent<RectTransform>();
		ui.RankText.AddComponent<Text>().text = "1st";
		ui.minimap = Obj("minimap");
		var camera = Add<Camera>("MinimapCamera", ui.minimap.transform);
		camera.gameObject.AddComponent<RotateScript>().CameraMain = camera;
		Obj("PlayerCar", null, "PlayerCar").AddComponent<Rigidbody>();
	}
}
