/*
 * Builds the two scenes in code: Program registers Menu as level 0 and Flight as level 1, and the
 * engine clears the scene and calls one at the end of a frame. Assets fills each script's public
 * texture and skin fields at once, before the engine's Awake and Start on the next frame. Flight
 * nests the jumper under the player, aims the camera followers at the model and sets out three
 * tagged boxes as the world.
 */
using System;
using System.Reflection;
using UnityEngine;

// Builds the two levels the scripts load, as the editor's scenes would: each prints "level N".
public static class Levels {
	/// <summary>
	/// One skin object is handed to every GUISkin field, so all scripts share its label style.
	/// </summary>
	static GUISkin skin = new GUISkin();

	public static void Menu () {
		Console.WriteLine("level 0");
		MainCamera();
		Assets(new GameObject("Menu").AddComponent<MainMenu>());
	}

	public static void Flight () {
		Console.WriteLine("level 1");
		GameObject cam = MainCamera();
		cam.transform.position = new Vector3(0, 305, -10);
		Child("sky", cam);

		GameObject player = new GameObject("Player");
		player.tag = "Player";
		player.transform.position = new Vector3(0, 300, 0);
		player.AddComponent<CharacterController>();
		Player pl = Assets(player.AddComponent<Player>());
		pl.cameraMinDistance = 3;
		pl.cameraMaxDistance = 6;
		pl.minSpeed = 10;
		pl.canCameraMove = true;
		pl.canCameraShake = true;
		pl.scoreEn = "Score";
		pl.scoreRu = "Счёт";
		player.AddComponent<Shaking>();
		GameObject model = Child("model", player);
		GameObject letunsa = Child("!letunsa", model);
		letunsa.AddComponent<Rotator>();
		Child("jumper", letunsa).AddComponent<Animation>();
		GameObject parachute = Child("parachute", letunsa);
		parachute.AddComponent<Animation>();
		parachute.SetActive(false);

		cam.AddComponent<SmoothFollow>().target = model.transform;
		cam.AddComponent<FollowingCamera>().target = model;

		GameObject overlay = new GameObject("Interface");
		UserInterface ui = Assets(overlay.AddComponent<UserInterface>());
		ui.scoreEn = pl.scoreEn;
		ui.scoreRu = pl.scoreRu;
		ui.gameOverEn = "Game over";
		ui.gameOverRu = "Игра окончена";
		ui.youWinEn = "You win";
		ui.youWinRu = "Вы победили";
		overlay.AddComponent<SoundPlayer>();
		new GameObject("_Audio").AddComponent<AudioSource>();

		// Centre minus half the height puts the ground top at y 0 and the pad top at y 2, and both
		// are solid for CharacterController.Move. The rock is a trigger that spans y 0 to 40.
		Box("ground", "Env", new Vector3(0, -5, 0), new Vector3(4000, 10, 4000), false);
		Box("rock", "Env", new Vector3(-56, 20, 100), new Vector3(30, 40, 30), true);
		Box("finish", "Finish", new Vector3(0, 1, 120), new Vector3(60, 2, 60), false);
	}

	static GameObject MainCamera () {
		GameObject cam = new GameObject("Main Camera");
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		cam.AddComponent<AudioSource>();
		return cam;
	}

	// Blank textures named after the script's fields, and the shared skin.
	static T Assets<T> (T script) where T : MonoBehaviour {
		foreach(FieldInfo f in typeof(T).GetFields()){
			if(f.FieldType == typeof(Texture2D)) f.SetValue(script, new Texture2D { name = f.Name });
			if(f.FieldType == typeof(GUISkin)) f.SetValue(script, skin);
		}
		return script;
	}

	static GameObject Child (string name, GameObject parent) {
		GameObject child = new GameObject(name);
		// Setting parent keeps the world position, so zeroing localPosition afterwards puts the
		// child on its parent.
		child.transform.parent = parent.transform;
		child.transform.localPosition = Vector3.zero;
		return child;
	}

	static void Box (string name, string tag, Vector3 position, Vector3 size, bool trigger) {
		GameObject box = new GameObject(name);
		box.tag = tag;
		box.transform.position = position;
		BoxCollider c = box.AddComponent<BoxCollider>();
		c.size = size;
		c.isTrigger = trigger;
	}
}
