using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Scenes of the scripts on the engine stand-in. A bullet casts in its Start and then each Update,
// until it hits.
public class GameTests {
	public GameTests() {
		Engine.Reset();
		GameController.score = 0;
		AdmobIntestritial_JavaScript.requests = 0;
		HeliAI2.heliEnemiesJumpOut = false;
	}

	static void Run(float seconds) => Level1.Run(seconds);
	static GameObject Target(string tag, float z) => Level1.Make(tag, tag, 30, 0, z, 0.5f);
	static int At(string name, float z) => Engine.objects.Count(o => o.name == name && o.transform.position.z == z);

	static Bullet Miss() => Level1.Fire(Level1.Make("nothing", "Untagged", 0, 0, -50));

	static Bullet Shot(GameObject target) {
		var bullet = Level1.Fire(target);
		bullet.HitTagLists = new[] { "Metal", "Stone" };
		return bullet;
	}

	static GameController Level() {
		Engine.levels[1] = Level1.Build;
		Engine.Load(1);
		Run(0.1f);
		return (GameController)Level1.Find("GameController").GetComponent(typeof(GameController));
	}

	static void Visit(GameObject visitor, params float[] places) {
		foreach (var z in places) {
			visitor.transform.position = new Vector3(0, 0, z);
			Run(0.1f);
		}
	}

	[Fact]
	public void ABulletHitsWhatIsInFront() {
		var stone = Target("Stone", 0);
		var damage = stone.AddComponent<DamageManager>();
		damage.HP = 200;
		var own = Target("Bullet", 20).AddComponent<DamageManager>();
		var shots = new[] { Shot(stone), Shot(Target("Wood", 10)), Shot(own.gameObject), Miss() };
		Run(0.1f);
		Assert.Equal(100, damage.HP);
		Assert.Equal(100, own.HP);
		Assert.Equal(1, Engine.objects.Count(o => o.name == "blood" && o.transform.position.x == 29.5f));
		Assert.Equal(1, At("spark", 10));
		Assert.Equal(0, At("spark", 20) + At("blood", 20));
		Assert.True(!shots[0] && !shots[1] && !shots[2] && shots[3]);
		Shot(stone);
		Run(0.1f);
		Assert.False(stone);
		Run(2.7f);
		Assert.True(shots[3]);
		Run(0.3f);
		Assert.False(shots[3]);
	}

	[Fact]
	public void VehiclesTakeASetNumberOfHits() {
		var apache = Target("Apache1", 0);
		apache.AddComponent<HeliMainWingSpinMachineGun>();
		var hh = Target("hh", 10);
		var heli = Target("heli1", 20);
		var ai = heli.AddComponent<HeliAI2>();
		ai.target = heli.transform;
		ai.heliSound = new GameObject("sound");
		var heli2 = Target("heli2", 30);
		var police2 = Target("police2", 40);
		var drum = Target("drum", 50);
		HeliMainWingSpinMachineGun.heliHealth = 0;
		Run(0.1f);
		Assert.Equal(5, HeliMainWingSpinMachineGun.heliHealth);
		HeliMainWingSpinMachineGun.heliHealth = 2;
		HeliMainWingSpinMachineGun.heliHealth3 = 1;
		HeliAI2.heliHealth4 = 2;
		HeliAI2.heliHealth9 = 2;
		foreach (var target in new[] { apache, apache, hh, heli, heli2, police2, drum }) Shot(target);
		Run(0.1f);
		Assert.Equal(1, At("smoke", 0));
		Assert.Equal(1, At("explosion", 0));
		Assert.Equal(1, At("explosion", 10));
		Assert.Equal(0, At("smoke", 20));
		Assert.Equal(50, GameController.score);
		// Until its removal, a destroyed target lets shots pass: no second explosion or score.
		foreach (var target in new[] { apache, hh, drum }) Shot(target);
		Run(0.1f);
		Assert.True(At("explosion", 0) == 1 && At("explosion", 10) == 1 && At("smoke", 50) == 1);
		Assert.Equal(50, GameController.score);
		Run(0.7f);
		Assert.True(!apache && !hh && !drum && heli && heli2 && police2);
		Shot(heli);
		Shot(heli2);
		Run(0.8f);
		Assert.True(!heli && !heli2 && police2);
		Assert.Equal(4, HeliAI2.heliHealth10);
	}

	[Fact]
	public void SoldiersDie() {
		var enemy = Target("Enemy", 0);
		var animation = enemy.AddComponent<Animation>();
		var enemy2 = Target("Enemy2", 10);
		Shot(enemy);
		Shot(enemy2);
		Run(0.1f);
		Assert.Equal("soldierDieFront", animation.playing);
		Assert.Equal(WrapMode.ClampForever, animation["soldierDieFront"].wrapMode);
		Assert.False(enemy.collider.enabled);
		Assert.Equal(20, GameController.score);
		Assert.Equal(1, At("ragdoll", 10));
		Assert.True(enemy && !enemy2);
		Run(1.3f);
		Assert.True(enemy);
		Run(0.3f);
		Assert.False(enemy);
		Run(1.5f);
		Assert.Equal(0, At("ragdoll", 10));
	}

	[Fact]
	public void TheJeepRevealsWhatWaits() {
		var truck = Level1.Trigger<Truckactive>(0);
		truck.be = new GameObject("be");
		var apache = Level1.Trigger<Apacheactive>(10);
		apache.Truckactive = new GameObject("apache");
		apache.Truckactive2 = new GameObject("apache2");
		var heli = Level1.Trigger<heliactive1>(20);
		heli.heliactive = Level1.Shown("heli");
		heli.heliWings = Level1.Shown("wings");
		heli.newEnemy = Level1.Shown("enemy");
		heli.heliBackWings = new GameObject("back wings");
		var visitor = Level1.Make("visitor", "boat1", 0, 0, -10, 1);
		Run(0.1f);
		Visit(visitor, 0, 10, 20);
		Assert.False(truck.be.activeSelf || apache.Truckactive.activeSelf || apache.Truckactive2.activeSelf);
		Assert.False(heli.heliactive.renderer.enabled || heli.newEnemy.renderer.enabled || heli.heliBackWings.activeSelf);
		visitor.tag = "car";
		Visit(visitor, 0, 10, 20);
		Assert.True(truck.be.activeSelf && apache.Truckactive.activeSelf && apache.Truckactive2.activeSelf);
		Assert.True(heli.heliactive.renderer.enabled && heli.heliWings.renderer.enabled && heli.heliBackWings.activeSelf);
		heli.heliWings.renderer.enabled = false;
		Visit(visitor, 30, 20);
		Assert.False(heli.heliWings.renderer.enabled);
	}

	[Fact]
	public void HeliSoldiersComeSevenSecondsAfterTheTruck() {
		var active = Level1.Trigger<HeliSoldierActive>(0);
		active.Truckactive = new GameObject("truck");
		active.Soldiers = new GameObject("soldiers");
		Level1.Make("jeep", "car", 0, 0, 0, 1);
		Run(0.1f);
		Assert.True(active.Truckactive.activeSelf);
		Run(6.8f);
		Assert.False(active.Soldiers.activeSelf);
		Run(0.3f);
		Assert.True(active.Soldiers.activeSelf);
	}

	[Fact]
	public void TheGunsComeBackNineSecondsAfterTheJeepPasses() {
		var gc = Level();
		gc.Driver();
		Visit(Level1.Find("jeep"), 70);
		Run(8.8f);
		Assert.True(!Gunsactive.isGunActive && gc.JeepCam.activeSelf);
		Run(0.5f);
		Assert.True(Gunsactive.isGunActive && gc.Gun.activeSelf && !gc.JeepCam.activeSelf);
	}

	[Fact]
	public void TheHelicopterFollowsItsTarget() {
		var ai = new GameObject("heli").AddComponent<HeliAI2>();
		ai.target = new GameObject("target").transform;
		ai.target.position = new Vector3(10, -20, 0);
		ai.verticalDistance = 5;
		ai.maxMovementSpeed = 5;
		ai.heliSound = new GameObject("sound");
		PlayerPrefs.SetString("SoundOn", "True");
		Run(0.1f);
		// The gap (10, -15, 0) gives the full step (0.4, -0.6, 0), longer than the cap 0.2: the
		// step is (0.11, -0.17, 0) along the gap.
		Assert.Equal(0.111f, ai.transform.position.x, 3);
		Assert.Equal(-0.166f, ai.transform.position.y, 3);
		Assert.True(ai.heliSound.activeSelf && HeliAI2.heliArrival);
		PlayerPrefs.SetString("SoundOn", "False");
		Run(4.9f);
		Assert.True(!ai.heliSound.activeSelf && HeliAI2.heliArrival);
		Run(0.2f);
		Assert.False(HeliAI2.heliArrival);
		Run(5.8f);
		Assert.False(HeliAI2.heliEnemiesJumpOut);
		Run(0.2f);
		Assert.True(HeliAI2.heliEnemiesJumpOut);
		Run(60);
		Assert.Equal(10, ai.transform.position.x, 2);
		Assert.Equal(-15, ai.transform.position.y, 2);
	}

	[Fact]
	public void LevelOneGoesFromTheGunsToTheJeep() {
		var gc = Level();
		var jeep = Level1.Find("jeep");
		Assert.True(gc.Gun.activeSelf && !gc.JeepCam.activeSelf && !gc.patrol.enabled && !gc.patrolTwo.enabled);
		foreach (var soldier in Level1.Tagged("Enemy")) Level1.Fire(soldier);
		Run(1.9f);
		Assert.True(gc.patrol.enabled && !gc.JeepCam.activeSelf);
		Run(1);
		Assert.True(gc.JeepCam.activeSelf && !gc.Gun.activeSelf);
		Assert.True(jeep.transform.position.z > 5);
		Run(4);
		Assert.Equal(40, jeep.transform.position.z);
		Assert.True(gc.levelb.activeSelf && !gc.patrolTwo.enabled);
		foreach (var soldier in Level1.Tagged("Enemy2")) Level1.Fire(soldier);
		Run(0.2f);
		Assert.True(gc.patrolTwo.enabled);
	}

	[Fact]
	public void TheHudShowsTheScoresAndKeysHideTheTouchAreas() {
		PlayerPrefs.SetInt("BestScore", 70);
		var gc = Level();
		GameController.score = 20;
		Run(0.1f);
		Assert.Contains(GUI.drawn, d => d.text == "20");
		Assert.Contains(GUI.drawn, d => d.text == "70");
		Assert.True(gc.Fire.enabled);
		Engine.Press(KeyCode.Space);
		Run(0.1f);
		Assert.False(gc.Fire.enabled || gc.Move.enabled);
	}

	[Fact]
	public void PauseStopsTimeAndItsButtonsDoWhatTheySay() {
		var gc = Level();
		Engine.Click(50, 50);
		Run(0.1f);
		Assert.True(GameController.isPause && Time.timeScale == 0 && AdmobIntestritial_JavaScript.requests == 1);
		Engine.Click(300, 500);
		Run(0.1f);
		Assert.True(!GameController.isPause && Time.timeScale == 1);
		Engine.Press(KeyCode.Escape);
		Run(0.1f);
		Assert.True(GameController.isPause && Time.timeScale == 0);
		Engine.Press(KeyCode.Escape);
		Run(0.1f);
		Assert.True(!GameController.isPause && Time.timeScale == 1 && AdmobIntestritial_JavaScript.requests == 1);
		GameController.score = 40;
		Engine.Press(KeyCode.Escape);
		Run(0.1f);
		Engine.Click(600, 500);
		Run(0.1f);
		Assert.True(!gc && Level1.Find("GameController") && Application.loadedLevel == 1 && GameController.score == 0);
		Engine.Press(KeyCode.Escape);
		Run(0.2f);
		Engine.Click(900, 500);
		Run(0.1f);
		Assert.True(Application.loadedLevel == 0 && Engine.objects.Count == 0 && Time.timeScale == 1);
	}

	[Fact]
	public void GameOverSavesTheBestScoreOnlyWhenBeaten() {
		PlayerPrefs.SetInt("BestScore", 50);
		var gc = Level();
		GameController.score = 40;
		GameController.playerHealth = 0;
		Run(0.1f);
		Assert.True(Time.timeScale == 0 && PlayerPrefs.GetInt("BestScore") == 50);
		Engine.Press(KeyCode.Escape);
		Run(0.1f);
		Assert.False(GameController.isPause);
		GameController.score = 60;
		Run(0.2f);
		Assert.True(PlayerPrefs.GetInt("BestScore") == 60 && AdmobIntestritial_JavaScript.requests == 1);
		Engine.Click(600, 360);
		Run(0.1f);
		Assert.True(!gc && Level1.Find("GameController") && Application.loadedLevel == 1);
	}

	[Fact]
	public void BulletRules() {
		var soldier = Target("Enemy", 0);
		soldier.AddComponent<Animation>();
		var stone = Level1.Make("stone", "Stone", 32, 0, 0, 0.5f);
		var mismatched = Shot(soldier);
		mismatched.ParticleHit = new[] { Level1.spark };
		Run(0.1f);
		Assert.Equal(0, At("spark", 0) + At("blood", 0));
		Shot(soldier);
		Run(0.1f);
		Assert.Equal(1, Engine.objects.Count(o => o.name == "blood" && o.transform.position.x == 31.5f));
		// A bullet's flight turns its ray: from the next frame it casts along its velocity.
		var curving = Miss();
		curving.gameObject.AddComponent<Rigidbody>().velocity = new Vector3(0, 0, 1);
		var behind = Level1.Make("behind", "Stone", -5, 0, -40, 0.5f);
		Run(0.1f);
		Assert.True(curving && behind);
		Run(0.1f);
		Assert.False(curving);
	}

	[Fact]
	public void TheHealthBarFollowsPlayerHealthBelowFull() {
		var gc = Level();
		gc.currentHealth = 500;
		Run(0.1f);
		Assert.Equal(500, gc.currentHealth);
		Assert.Equal(32, gc.guiSkin.customStyles[0].fontSize);
		GameController.playerHealth = 250;
		Run(0.1f);
		var bar = GUI.drawn.Single(d => d.texture == gc.clockFG).rect;
		Assert.Equal(250 / 1000f * (int)(720 * 0.332f) / 1.35f * 1.58f, bar.width, 3);
	}
}
