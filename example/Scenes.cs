// The example host's scenes: what the scripts look up or were wired to in the editor, with
// named placeholders for art and sounds. Every level scene has the same layout: the player at
// the origin facing +z, ten enemies in a line ahead, a wall behind them.
using System.Collections.Generic;
using EVP;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The order of registration sets the build index: MainMenu 0, CharacterSelection 1, LevelSelection
/// 2, Objective 3, and level1 to level10 at 4 to 13. All ten levels share the one Level builder.
/// </summary>
public static class Scenes {
	public static void Register () {
		Add ("MainMenu", MainMenu);
		Add ("CharacterSelection", CharacterSelection);
		Add ("LevelSelection", LevelSelection);
		Add ("Objective", Objective);
		for (int i = 1; i <= 10; i++)
			Add ("level" + i, Level);
	}

	static void Add (string name, System.Action build) {
		// Appending keeps an entry's position in the list equal to its index, which is what
		// Engine.Open takes.
		Engine.scenes.Add (new KeyValuePair<string, System.Action> (name, build));
	}

	static void MainMenu () {
		Obj ("MainMenu").AddComponent<_MainMenu> ().Exit = Obj ("ExitDialog", active: false);
		TextChanger label = Label ("PlayLabel").gameObject.AddComponent<TextChanger> ();
		label.eng_text = "PLAY";
		label.chi_text = "开始";
		// The array lists the Chinese title first and the English one second.
		Picture ("Title").gameObject.AddComponent<changeLanguageSprite> ().ImageSprites = new[] { Art ("title_chinese"), Art ("title_english") };
	}

	static void CharacterSelection () {
		_Character shop = Obj ("CharacterSelection").AddComponent<_Character> ();
		shop.vehicles = Obj ("Robots");
		// The four robots are children of Robots, and only Robot1 starts active.
		for (int i = 1; i <= 4; i++)
			Obj ("Robot" + i, shop.vehicles, active: i == 1);
		shop.nextVehicle = Obj ("NextArrow");
		shop.previousVehicle = Obj ("PreviousArrow");
		shop.VehicleSelectButton = Obj ("SelectButton");
		shop.Buy_Button = Obj ("BuyButton");
		shop.cash = Label ("Cash");
		shop.BuyText = Label ("Price");
		shop.BuyDialog = Obj ("NoCashDialog", active: false);
		shop.SufficientBuy = Obj ("BuyPrompt", active: false);
	}

	static void LevelSelection () {
		_LevelSelection select = Obj ("LevelSelection").AddComponent<_LevelSelection> ();
		// Both arrays have ten slots, one per level scene; index i holds Lock(i+1) and
		// preview(i+1).
		select.Locks = new GameObject [10];
		select.LevelImages = new Sprite [10];
		for (int i = 0; i < 10; i++) {
			select.Locks [i] = Obj ("Lock" + (i + 1));
			select.LevelImages [i] = Art ("preview" + (i + 1));
		}
		select.levelImage = Picture ("Preview");
		select.UnlockDialogue = Obj ("LockedDialog", active: false);
	}

	static void Objective () {
		_Objective brief = Obj ("Objective").AddComponent<_Objective> ();
		brief.TutorialText = Label ("ObjectiveText");
		brief.skipButton = Obj ("SkipButton");
		brief.Loading = Obj ("LoadingScreen", active: false);
		// The sound source sits on the same object as the _Objective script.
		brief.source = brief.gameObject.AddComponent<AudioSource> ();
		brief.letter = Sound ("letter");
	}

	static void Level () {
		// The controller comes first, so the chosen form is out before the enemies look for it.
		_VehicleController forms = Obj ("Controller").AddComponent<_VehicleController> ();
		Image health = Picture ("Health");
		// Both cameras are tagged MainCamera, but the vehicle camera starts inactive. Camera.main
		// returns the first active one, so which camera is main follows which one is active.
		forms.RobotCamera = Obj ("RobotCamera", tag: "MainCamera");
		forms.RobotCamera.AddComponent<Camera> ();
		forms.RobotCamera.AddComponent<SmoothRotationScript> ();
		Muzzle (forms.RobotCamera, 1f);
		// The vehicle camera has no parent, so (0, 3, -6) is its world position.
		forms.vehicleCamera = Obj ("VehicleCamera", null, 0f, 3f, -6f, "MainCamera", false);
		forms.vehicleCamera.AddComponent<Camera> ();
		GameObject[] robots = new GameObject [4], cars = new GameObject [4];
		for (int i = 0; i < 4; i++) {
			// The four robot forms and four car forms start inactive, and all are tagged Player.
			robots [i] = Obj ("R" + (i + 1), tag: "Player", active: false);
			robots [i].AddComponent<Animation> ().Play ("idle");
			// Every robot body and car body reports to the one shared Health image.
			Body (robots [i], 1f).gameObject.AddComponent<_PlayerHealth> ().playerHealth = health;
			Body (Obj ("Hand", robots [i], 0.6f, 0f, 0.6f, "Gun1"), 0.3f);
			cars [i] = Obj ("V" + (i + 1), tag: "Player", active: false);
			cars [i].AddComponent<VehicleController> ();
			Body (cars [i], 1.5f).gameObject.AddComponent<_PlayerHealth> ().playerHealth = health;
			Obj ("BrakeLights", cars [i]);
			Obj ("ReverseLights", cars [i]);
			Obj ("HeadLights", cars [i]);
			// The car's Body child sits at the car's own origin, tagged "body", with the same 1.5
			// radius as the car's collider.
			Body (Obj ("Body", cars [i], tag: "body"), 1.5f);
			Muzzle (cars [i], 2f);
		}
		forms.R1 = robots [0];
		forms.R2 = robots [1];
		forms.R3 = robots [2];
		forms.R4 = robots [3];
		forms.v1 = cars [0];
		forms.v2 = cars [1];
		forms.v3 = cars [2];
		forms.v4 = cars [3];
		forms.RobotControls = Obj ("RobotControls");
		forms.FightButton = Obj ("FightButton", forms.RobotControls);
		// The car controls start hidden, and within them LightOff starts hidden while LightOn is
		// shown.
		forms.CarControls = Obj ("CarControls", active: false);
		forms.LightOn = Obj ("LightOn", forms.CarControls);
		forms.LightOff = Obj ("LightOff", forms.CarControls, active: false);
		forms.MapTarget = Obj ("MiniMap").AddComponent<bl_MiniMap> ();
		forms.InputScript = Obj ("CarInput").AddComponent<VehicleStandardInput> ();

		GameObject manager = Obj ("GameManager");
		_GameManager game = manager.AddComponent<_GameManager> ();
		game.source = manager.AddComponent<AudioSource> ();
		game.GP = Sound ("gameplay");
		game.levelComplete = Sound ("levelComplete");
		game.levelfailed = Sound ("levelfailed");
		game.pause = Obj ("PauseDialog", active: false);
		game.LevelComplete = Obj ("CompleteDialog", active: false);
		game.LevelFailed = Obj ("FailedDialog", active: false);
		// _Score, _Time and _KillAnimation sit on the GameManager object alongside _GameManager.
		manager.AddComponent<_Score> ().score = Label ("Score");
		manager.AddComponent<_Time> ().time = Label ("Time");
		manager.AddComponent<_KillAnimation> ();

		GameObject weapons = Obj ("Weapons");
		_Instantiate gun = weapons.AddComponent<_Instantiate> ();
		gun.source = weapons.AddComponent<AudioSource> ();
		gun.ShootSound = Sound ("shot");
		gun.roboShoot = Picture ("RobotFire", forms.RobotControls);
		gun.cartshoot = Picture ("CarFire", forms.CarControls);
		// Prefab takes the explosion out of the scene, so it does not update or collide and serves
		// only as a template.
		gun.explosion = Prefab (Obj ("Explosion"));
		// Player shots are tagged bullet, while enemy shots are tagged Enemy.
		gun.prefab = Shot ("Shot", "bullet", 1f, 6f, gun.explosion);
		gun.car = Shot ("CarShot", "bullet", 1.5f, 2f, gun.explosion);

		GameObject enemyShot = Shot ("EnemyShot", "Enemy", 0.5f, 3f, gun.explosion);
		for (int i = 0; i < 10; i++) {
			// The enemies stand at z = 20, 30 and on up to 110 for Enemy10, just short of the wall
			// at 115.
			GameObject root = Obj ("Enemy" + (i + 1), null, 0f, 0f, 20f + 10f * i);
			NavMeshAgent agent = root.AddComponent<NavMeshAgent> ();
			agent.speed = 3f;
			// At speed 3 and timeScale 1, the agent moves 3 × 0.05 = 0.15 units a frame.
			root.AddComponent<_MoveEnemy> ().agent = agent;
			// The second enemy punches; the others shoot.
			GameObject soldier = Obj (i == 1 ? "U3DMesh" : "Soldier" + (i + 1), root, tag: "Enemy");
			_MoveToPlayer ai = Body (soldier, 1f).gameObject.AddComponent<_MoveToPlayer> ();
			ai.anim = soldier.AddComponent<Animation> ();
			ai.anim.Play ("idle");
			ai.health = Picture ("Bar" + (i + 1), soldier);
			// Each enemy's health bar is a child of its soldier and starts hidden.
			ai.health.gameObject.SetActive (false);
			ai.Enemy = root;
			ai.brake = 15f;
			ai.source = soldier.AddComponent<AudioSource> ();
			ai.damageSound = Sound ("hit");
			// The muzzle sits 1.5 units ahead of the soldier. Every enemy's shooter shares the
			// soldier's sound source and the one EnemyShot prefab.
			GameObject muzzle = Obj ("EnemyMuzzle", soldier, 0f, 0f, 1.5f);
			ai.EnemyBullet = muzzle.AddComponent<_InstantiateEnemy> ();
			ai.EnemyBullet.prefab = enemyShot;
			ai.EnemyBullet.obj = muzzle.transform;
			ai.EnemyBullet.source = ai.source;
			ai.EnemyBullet.clip = Sound ("enemyShot");
		}

		// The Sentry sits at (30, 0, 30), and the Guard child tagged Enemy sits at its origin. The
		// script's Enemy is the Sentry parent, reached through transform.parent.
		GameObject guard = Obj ("Guard", Obj ("Sentry", null, 30f, 0f, 30f), tag: "Enemy");
		_EnemyHealth sentry = Body (guard, 1f).gameObject.AddComponent<_EnemyHealth> ();
		sentry.anim = guard.AddComponent<Animation> ();
		sentry.anim.Play ("idle");
		sentry.health = Picture ("SentryBar", guard);
		sentry.Enemy = guard.transform.parent.gameObject;

		GameObject pole = Obj ("Pole", null, 0f, 0f, 8f);
		Body (pole, 0.5f);
		// A kinematic body is what Describe prints as "kinematic" for the pole.
		pole.AddComponent<Rigidbody> ().isKinematic = true;
		pole.AddComponent<_Pole> ();
		Body (Obj ("Wall", null, 0f, 0f, 115f, "hurdle"), 1f);

		// The flak gun stands to the side at (-10, 0, 5). Its own Animator and its barrel's
		// Animator are kept as separate fields.
		GameObject flak = Obj ("FlakGun", null, -10f, 0f, 5f);
		Body (flak, 1f);
		flak.AddComponent<AudioSource> ();
		simpleFireFlak flakGun = flak.AddComponent<simpleFireFlak> ();
		flakGun.ThisAnim = flak.AddComponent<Animator> ();
		flakGun.firingAnimation = Obj ("FlakBarrel", flak).AddComponent<Animator> ();
		flakGun.FiringSound = Sound ("flakFire");
		flakGun.stopfiringSound = Sound ("flakStop");
		flakGun.hasSound = true;
	}

	/// <summary>
	/// The parent is set before the position, so x, y and z are local to the parent. The active
	/// state is applied last, after the tag.
	/// </summary>
	static GameObject Obj (string name, GameObject parent = null, float x = 0f, float y = 0f, float z = 0f, string tag = null, bool active = true) {
		GameObject o = new GameObject (name);
		if (parent != null)
			o.transform.parent = parent.transform;
		o.transform.localPosition = new Vector3 (x, y, z);
		if (tag != null)
			o.tag = tag;
		o.SetActive (active);
		return o;
	}

	static Text Label (string name) {
		return Obj (name).AddComponent<Text> ();
	}

	static Image Picture (string name, GameObject parent = null) {
		return Obj (name, parent).AddComponent<Image> ();
	}

	/// <summary>
	/// Colliders are spheres, and two of them start touching once their centres are closer than the
	/// sum of their radii.
	/// </summary>
	static Collider Body (GameObject o, float radius) {
		Collider c = o.AddComponent<Collider> ();
		c.radius = radius;
		return c;
	}

	/// <summary>
	/// Placeholders carry only a name, which Describe prints for sprites and sounds.
	/// </summary>
	static Sprite Art (string name) {
		return new Sprite { name = name };
	}

	static AudioClip Sound (string name) {
		return new AudioClip { name = name };
	}

	static GameObject Prefab (GameObject o) {
		Engine.Detach (o);
		return o;
	}

	/// <summary>
	/// A projectile prefab that flies speed units a frame for life seconds.
	/// </summary>
	static GameObject Shot (string name, string tag, float speed, float life, GameObject explosion) {
		// The shot is first built in the scene with a 0.3 collider and is then detached as a
		// template.
		GameObject shot = Obj (name, tag: tag);
		Body (shot, 0.3f);
		_MoveForward move = shot.AddComponent<_MoveForward> ();
		move.speed = speed;
		move.destroyTime = life;
		move.explosion = explosion;
		return Prefab (shot);
	}

	static void Muzzle (GameObject holder, float z) {
		// Each muzzle is tagged PlayerCube and gets a Flash child that starts hidden.
		GameObject muzzle = Obj ("Muzzle", holder, 0f, 0f, z, "PlayerCube");
		muzzle.AddComponent<PlayerShooting> ().flash = Obj ("Flash", muzzle, active: false);
	}
}
