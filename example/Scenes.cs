// The game's two scenes, built in code as the Unity editor would have saved them: the objects, and the
// values of the scripts' public fields.
using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// Each method builds one scene's objects; Program registers them with Player under the scene
/// names.
/// </summary>
public static class Scenes
{
	// Each enemy's place: degrees to the right of the camera's view, and the distance at which it stands
	// to fire, inside its wave's firing distance. It walks in from 30 further out along the same line.
	static readonly float[] angle = { 0, -20, 20, -30, 0, 30, -40, -15, 15, 40, -40, -20, 0, 20, 40 };
	static readonly float[] stand = { 8, 8, 12, 13, 20, 12, 8, 12, 18, 16, 12, 13, 25, 10, 8 };

	public static void Menu()
	{
		// Assets are bare objects with only a name and, for textures, a pixel size.
		var menu = new GameObject("Menu").AddComponent<Menu>();
		menu.guiSkin = Skin();
		menu.buttonClickSound = new AudioClip { name = "buttonClick" };
		menu.progressBarEmpty = new Texture2D(440, 96) { name = "progressBarEmpty" };
		menu.progressBarFull = new Texture2D(440, 96) { name = "progressBarFull" };
		menu.infoBG = new Texture2D(480, 384) { name = "infoBG" };
		menu.gameSoldier = new Texture2D(120, 72) { name = "gameSoldier" };
		menu.gameSilly = new Texture2D(120, 72) { name = "gameSilly" };
		menu.gameZombie = new Texture2D(120, 72) { name = "gameZombie" };
	}

	public static void SoldierSniper()
	{
		// The MainCamera tag is what Camera.main searches for, and GamePlay sits on this same
		// object.
		var camera = new GameObject("Main Camera") { tag = "MainCamera" };
		camera.AddComponent<Camera>();
		camera.AddComponent<MouseLock>();
		var play = camera.AddComponent<GamePlay>();
		play.character = new GameObject("Character");
		play.sniperGun = new GameObject("SniperGun");
		play.sniperGun.AddComponent<Animation>();
		play.handGun = new GameObject("HandGun");
		play.handGun.AddComponent<Animation>();
		play.handGunFireEffect = new GameObject("HandGunFireEffect");
		play.handGunFireEffect.SetActive(false);
		play.enemyDie = new GameObject("EnemyDie");
		play.enemies = new GameObject("Enemies");
		play.guiSkin = Skin();
		play.sniperSound = new AudioClip { name = "sniperShot" };
		play.gunSound = new AudioClip { name = "gunShot" };
		play.reloadSound = new AudioClip { name = "reload" };
		play.manHit = new AudioClip { name = "manHit" };
		// There are 15 slots, one per enemy: wave w (from 0) has w + 1 enemies, and 1 + 2 + 3 + 4
		// + 5 = 15, which matches the lengths of angle and stand.
		play.enemyPower = new int[15];
		play.wayPoint5Pos = new GameObject[5];
		var waves = new GameObject[5][];
		// n counts enemies across all waves, so the third wave uses entries 3, 4 and 5 of angle,
		// stand and enemyPower.
		for (int wave = 0, n = 0; wave < 5; wave++)
		{
			waves[wave] = new GameObject[wave + 1];
			for (int i = 0; i <= wave; i++, n++)
			{
				var line = Quaternion.AngleAxis(angle[n], Vector3.up);
				// Name and tag join the wave number from 1 and the index within the wave: the
				// first enemy of the second wave is Enemy20.
				var enemy = waves[wave][i] = new GameObject("Enemy" + (wave + 1) + i) { tag = "Enemy" + (wave + 1) + i };
				enemy.transform.parent = play.enemies.transform;
				// The start lies stand + 30 from the origin along the rotated line; for n = 2
				// (angle 20, stand 12) that is (42·sin 20, 0, 42·cos 20), about (14.4, 0, 39.5),
				// and the target set below is at 12 on the same line.
				enemy.transform.position = line * new Vector3(0, 0, stand[n] + 30);
				enemy.AddComponent<Collider>().radius = 1.2f;
				enemy.AddComponent<Animation>();
				enemy.AddComponent<AudioSource>().enabled = false;
				var navigation = enemy.AddComponent<Navigation>();
				navigation.navObj = enemy.AddComponent<NavMeshAgent>();
				navigation.navTarget = new GameObject(enemy.name + "Stand");
				navigation.navTarget.transform.position = line * new Vector3(0, 0, stand[n]);
				// Enemies start inactive, so Physics.Raycast passes over them until they are
				// activated.
				enemy.SetActive(false);
				play.enemyPower[n] = 2;
				// Only the fifth wave gets waypoint objects, placed at its five enemies' start
				// positions.
				if (wave == 4)
				{
					play.wayPoint5Pos[i] = new GameObject("WayPoint5Pos" + i);
					play.wayPoint5Pos[i].transform.position = enemy.transform.position;
				}
			}
		}
		play.wayPoint1 = waves[0];
		play.wayPoint2 = waves[1];
		play.wayPoint3 = waves[2];
		play.wayPoint4 = waves[3];
		play.wayPoint5 = waves[4];
	}

	static GUISkin Skin() => new GUISkin { customStyles = new[] { new GUIStyle(), new GUIStyle(), new GUIStyle() } };
}
