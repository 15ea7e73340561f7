// The start: plays level 1 on the engine stand-in of stubs/ as Unity would, and as a player would.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

Engine.levels[1] = Level1.Build;
Engine.Load(1);
Level1.Run(1);
Console.WriteLine("-- the gun phase: the first group");
foreach (var soldier in Level1.Tagged("Enemy")) Level1.Fire(soldier);
Level1.Run(2);
Console.WriteLine($"first group left: {Level1.Tagged("Enemy").Count}, score {GameController.score}, camera {Level1.Camera()}");
Level1.Run(1);
Console.WriteLine($"-- the jeep drives: camera {Level1.Camera()}, jeep at {Level1.Find("jeep").transform.position}");
Level1.Run(1.5f);
Console.WriteLine($"truck shown: {Level1.Find("truck").activeSelf}, Apache shown: {Level1.Find("Apache").activeSelf}");
Level1.Fire(Level1.Find("truck"));
for (int i = 0; i < 5; i++) {
	Level1.Fire(Level1.Find("Apache"));
	Level1.Run(0.1f);
}
Level1.Run(2.5f);
Console.WriteLine($"truck left: {Level1.Tagged("truck").Count}, Apache left: {Level1.Tagged("Apache1").Count}, heli shown: {Level1.Find("heli").renderer.enabled}, score {GameController.score}");
Console.WriteLine($"-- the second group: {Level1.Tagged("Enemy2").Count} soldiers");
foreach (var soldier in Level1.Tagged("Enemy2")) Level1.Fire(soldier);
Level1.Run(5);
Console.WriteLine($"heli soldiers shown: {Level1.Find("heli soldiers").activeSelf}, jeep at {Level1.Find("jeep").transform.position}");
Level1.Run(12);
Console.WriteLine($"-- past the guns: camera {Level1.Camera()}, heli at {Level1.Find("heli").transform.position}");
Engine.Click(50, 50);
Level1.Run(0.1f);
Console.WriteLine($"paused: {GameController.isPause}, timeScale {Time.timeScale}");
Engine.Click(300, 500);
Level1.Run(0.1f);
Console.WriteLine($"resumed: {!GameController.isPause}, timeScale {Time.timeScale}");
Console.WriteLine("-- the soldiers' fire is not among these scripts: the player falls");
GameController.playerHealth = 0;
Level1.Run(0.1f);
Console.WriteLine($"score {GameController.score}, best score {PlayerPrefs.GetInt("BestScore")}, camera {Level1.Camera()}, interstitials asked for {AdmobIntestritial_JavaScript.requests}");

// Level 1's scene, joined as the scripts' public fields expect, and the player's part.
public static class Level1 {
	public static readonly GameObject spark = Prefab("spark"), blood = Prefab("blood"), smoke = Prefab("smoke"), blast = Prefab("explosion"), ragdoll = Prefab("ragdoll");

	static GameObject Prefab(string name) {
		var prefab = new GameObject(name);
		Engine.objects.Remove(prefab);
		return prefab;
	}

	public static GameObject Make(string name, string tag, float x, float y, float z, float radius = 0, GameObject parent = null) {
		var go = new GameObject(name) { tag = tag };
		go.transform.position = new Vector3(x, y, z);
		if (parent) go.transform.parent = parent.transform;
		if (radius > 0) go.AddComponent<Collider>().radius = radius;
		return go;
	}

	public static GameObject Shown(string name) {
		var go = new GameObject(name);
		go.AddComponent<Renderer>();
		return go;
	}

	public static T Trigger<T>(float z) where T : Component, new() {
		var go = Make(typeof(T).Name, "Untagged", 0, 0, z, 2);
		go.collider.isTrigger = true;
		return go.AddComponent<T>();
	}

	static GameObject Group(string name, string tag, float z) {
		var group = new GameObject(name);
		for (int i = 0; i < 3; i++) {
			var soldier = Make(tag + " soldier", tag, 30, 0, z + 3 * i, 0, group);
			soldier.AddComponent<CapsuleCollider>();
			soldier.AddComponent<Animation>();
		}
		return group;
	}

	public static void Build() {
		var gc = new GameObject("GameController").AddComponent<GameController>();
		gc.Fire = new GameObject("Fire").AddComponent<GUITexture>();
		gc.Move = new GameObject("Move").AddComponent<GUITexture>();
		foreach (var field in typeof(GameController).GetFields().Where(f => f.FieldType == typeof(Texture)))
			field.SetValue(gc, new Texture { name = field.Name });
		gc.guiSkin = new GUISkin { customStyles = Enumerable.Range(0, 12).Select(i => new GUIStyle()).ToArray() };
		gc.Gun = new GameObject("Gun");
		gc.JeepCam = new GameObject("JeepCam");
		gc.levela = Group("levela", "Enemy", 0);
		gc.levelb = Group("levelb", "Enemy2", 45);

		var jeep = Make("jeep", "car", 0, 0, 0, 1);
		gc.patrol = jeep.AddComponent<PatrolJavaScript>();
		gc.patrol.waypoints = new[] { Make("waypoint", "Untagged", 0, 0, 20).transform, Make("waypoint", "Untagged", 0, 0, 40).transform };
		gc.patrolTwo = jeep.AddComponent<PatrolJavaScript2>();
		gc.patrolTwo.waypoints = new[] { Make("waypoint", "Untagged", 0, 0, 60).transform, Make("waypoint", "Untagged", 0, 0, 90).transform };

		var truck = Make("truck", "truck", 30, 0, 12, 1);
		truck.AddComponent<DamageManager>();
		truck.AddComponent<Rigidbody>();
		Trigger<Truckactive>(10).be = truck;
		var apache = Trigger<Apacheactive>(15);
		apache.Truckactive = Make("Apache", "Apache1", 30, 10, 20, 2);
		apache.Truckactive.AddComponent<HeliMainWingSpinMachineGun>();
		apache.Truckactive2 = new GameObject("Apache crew");
		var soldiers = Trigger<HeliSoldierActive>(25);
		soldiers.Truckactive = new GameObject("heli truck");
		soldiers.Soldiers = new GameObject("heli soldiers");

		var heli = Shown("heli");
		heli.transform.position = new Vector3(0, 10, -20);
		var ai = heli.AddComponent<HeliAI2>();
		ai.target = jeep.transform;
		ai.verticalDistance = 10;
		ai.maxMovementSpeed = 10;
		ai.heliSound = new GameObject("heli sound");
		var shows = Trigger<heliactive1>(30);
		shows.heliactive = heli;
		shows.heliWings = Shown("heli wings");
		shows.newEnemy = Shown("new enemy");
		shows.heliBackWings = new GameObject("heli back wings");
		Trigger<SecondEnemy>(35).enemy = gc.levelb;
		Trigger<Gunsactive>(70);
	}

	// The player's shot: a bullet 5 units before the target, flying at it.
	public static Bullet Fire(GameObject target) {
		var go = new GameObject("bullet") { tag = "Bullet" };
		go.transform.position = target.transform.position - new Vector3(5, 0, 0);
		go.transform.forward = new Vector3(1, 0, 0);
		var bullet = go.AddComponent<Bullet>();
		bullet.ParticleHit = new[] { spark, blood };
		bullet.HitTagLists = new[] { "Untagged", "Enemy" };
		bullet.explosionPrefab = smoke;
		bullet.prefabexplosion = blast;
		bullet.enemyRegdollPrefab = ragdoll;
		return bullet;
	}

	public static void Run(float seconds) {
		for (int i = 0; i < Math.Round(seconds * 10); i++) Engine.Step(0.1f);
	}

	public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name);
	public static List<GameObject> Tagged(string tag) => Engine.objects.FindAll(o => o.tag == tag && o.activeInHierarchy);
	public static string Camera() => Find("Gun").activeSelf ? "Gun" : "JeepCam";
}
