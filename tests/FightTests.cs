/*
 * Plays short fights through Scene and Host and checks health, tags, clips, enabled components and
 * spawned objects at set times. Each block builds a fresh level and adds fists, enemies, guns or
 * missiles. Several checks read static fields such as TimeController.playerMinHealt, enemyCounter
 * and DetectEnemyNum.target, which the scripts under test share. Inputs arrive as SendMessage
 * calls named like buttons, and collisions as Touch calls, so hits happen exactly when called.
 */
using UnityEngine;
using Xunit;

public class FightTests
{
	[Fact]
	public void three_punches_recolour_the_body_and_kill_the_enemy()
	{
		Scene.Level l = Scene.MakeLevel();
		enemyDetector fists = Scene.Fists(l.fighter);
		GameObject enemy = Scene.Enemy(l.fighter, 1, 0, 1.2f);
		// These are the first two mesh parts under the enemy's first child, which landed hits
		// recolour in turn.
		Renderer part0 = enemy.transform.GetChild(0).GetChild(0).GetComponent<MeshRenderer>();
		Renderer part1 = enemy.transform.GetChild(0).GetChild(1).GetComponent<MeshRenderer>();
		Host.Run(0.5f);

		// Checked one frame after the first punch: part0 takes newMaterial, part1 has none, punch1
		// plays and punchSound was the last sound.
		l.fighter.SendMessage("btn_Punch");
		Host.Step();
		Assert.Same(fists.newMaterial, part0.material);
		Assert.Null(part1.material);
		Assert.True(l.fighter.GetComponent<Animation>().IsPlaying("punch1"));
		Assert.Same(fists.punchSound, l.fighter.GetComponent<AudioSource>().lastPlayed);

		Host.Run(1f);
		l.fighter.SendMessage("btn_Kick"); // still reacting: no damage
		Host.Run(1.3f);
		Assert.Null(part1.material);

		l.fighter.SendMessage("btn_Punch");
		Host.Step();
		Assert.Same(fists.newMaterial, part1.material);
		Host.Run(2.2f);

		// The third landed hit kills. Two frames later the first child is off, distanceMeter and
		// the collider are disabled, death1 plays and enemyCounter is 1, yet the object still
		// exists.
		l.fighter.SendMessage("btn_Kick");
		Host.Step();
		Host.Step();
		Assert.False(enemy.transform.GetChild(0).gameObject.activeSelf);
		Assert.False(enemy.GetComponent<distanceMeter>().enabled);
		Assert.False(enemy.GetComponent<BoxCollider>().enabled);
		Assert.True(enemy.GetComponent<Animation>().IsPlaying("death1"));
		Assert.Equal(1, TimeController.enemyCounter);
		Assert.True(l.fighter.GetComponent<Animation>().IsPlaying("punch4"));
		Assert.True(enemy);

		Host.Run(2.1f);
		Assert.False(enemy);
		Assert.Equal(1, DetectEnemyNum.enemyTag);
		Assert.Equal(1f, TimeController.playerMinHealt);
	}

	/// <summary>
	/// True when forward lies within 0.001 of the unit vector to the target, so a looker above its
	/// target must tilt down to pass.
	/// </summary>
	static bool Faces(GameObject looker, GameObject target) =>
		(looker.transform.forward - (target.transform.position - looker.transform.position).normalized).magnitude < 1e-3f;

	[Fact]
	public void enemies_in_notice_range_approach_and_the_one_ahead_is_targeted()
	{
		foreach (bool robot in new[] { false, true })
		{
			Scene.Level l = Scene.MakeLevel();
			enemyDetector fists = Scene.Fists(l.fighter);
			fists.isRobot = robot;
			float notice = robot ? 20f : 5f, close = robot ? 5f : 1.5f;
			GameObject enemy = Scene.Enemy(l.fighter, 2, 0, notice - 0.5f);
			// The waypoint lies 50 along z, away from the fighter, so any patrol movement shows as
			// the enemy moving off.
			enemy.GetComponent<charterscript2>().waypoints = new[] { Scene.Obj("far", z: 50).transform };
			Host.Step();
			// Cleared after one frame, so the check below shows that closing in alone does not set
			// it again.
			enemyDetector.canPunch = false;
			Host.Step();
			Assert.True(enemy.GetComponent<LookAtTarget>().enabled);
			Assert.False(enemy.GetComponent<charterscript2>().enabled);
			Assert.True(enemy.GetComponent<Animation>().IsPlaying("walk2"));
			Assert.True(enemy.transform.position.z < notice - 0.5f);
			Assert.False(enemyDetector.canPunch);

			// Steps up to 600 frames until this enemy is DetectEnemyNum's target. Then tag 2 must
			// be recorded, the enemy idles and canPunch is set.
			for (int frame = 0; frame < 600 && DetectEnemyNum.target != enemy; frame++) Host.Step();
			Assert.Equal(2, DetectEnemyNum.enemyTag);
			Assert.True(enemy.GetComponent<Animation>().IsPlaying("idle2"));
			Assert.True(enemyDetector.canPunch);

			Host.Run(1f);
			float stopped = enemy.transform.position.z;
			// The enemy must stop at most 0.1 short of the close distance (1.4 to 1.5 for a
			// person) and then hold still.
			Assert.InRange(stopped, close - 0.1f, close);
			Host.Run(0.5f);
			Assert.Equal(stopped, enemy.transform.position.z);

			// Release is expected between notice + 0.8 and notice + 1.2, that is 5.8 and 6.2 for a
			// person. Inside that, the enemy stays engaged; beyond it, looking stops and the
			// patrol resumes toward z 50.
			enemy.transform.position = new Vector3(0, 0, notice + 0.8f);
			Host.Run(0.05f);
			Assert.False(enemy.GetComponent<charterscript2>().enabled);
			enemy.transform.position = new Vector3(0, 0, notice + 1.2f);
			Host.Run(0.05f);
			Assert.False(enemy.GetComponent<LookAtTarget>().enabled);
			Assert.True(enemy.GetComponent<charterscript2>().enabled);
			Assert.True(enemy.transform.position.z > notice + 1.2f);
		}
	}

	[Fact]
	public void the_enemy_strikes_unless_the_fighter_attacks_first()
	{
		Scene.Level l = Scene.MakeLevel();
		Scene.Fists(l.fighter);
		GameObject enemy = Scene.Enemy(l.fighter, 1, 0, 1.2f);
		// After 1.05 s the enemy is striking with punch2, but no damage has landed yet.
		Host.Run(1.05f);
		Assert.True(enemy.GetComponent<Animation>().IsPlaying("punch2"));
		Assert.Equal(1f, TimeController.playerMinHealt);
		// One strike plays its punch once, not once a frame.
		AudioSource sound = l.fighter.GetComponent<AudioSource>();
		sound.PlayOneShot(null);
		Host.Step();
		Assert.Null(sound.lastPlayed);
		// Damage lands within 0.08 s more: 1 − 0.2 = 0.8.
		Host.Run(0.08f);
		Assert.Equal(0.8f, TimeController.playerMinHealt, 3);
		Host.Run(0.15f);
		Assert.True(l.fighter.GetComponent<Animation>().IsPlaying("react2"));
		Host.Run(1.1f);
		Assert.True(l.fighter.GetComponent<Animation>().IsPlaying("idle1"));

		l = Scene.MakeLevel();
		Scene.Fists(l.fighter);
		Scene.Enemy(l.fighter, 1, 0, 1.2f);
		Host.Run(1.05f);
		// A punch right after 1.05 s keeps the fighter's health at 1 over the next 0.5 s.
		l.fighter.SendMessage("btn_Punch");
		Host.Run(0.5f);
		Assert.Equal(1f, TimeController.playerMinHealt);

		// Four landed punches leave 0.2; the fifth brings health to 0 and fails the level.
		l = Scene.MakeLevel();
		Scene.Fists(l.fighter);
		Scene.Enemy(l.fighter, 1, 0, 1.2f);
		// At 10.3 s health is 1 − 4 × 0.2 = 0.2 and the tag is still Player. By 10.5 s the fifth
		// strike has retagged the fighter done, and the fail panel must follow between 2.8 s and
		// 3.0 s after that.
		Host.Run(10.3f);
		Assert.Equal(0.2f, TimeController.playerMinHealt, 3);
		Assert.Equal("Player", l.fighter.tag);
		Host.Run(0.2f);
		Assert.Equal("done", l.fighter.tag);
		Host.Run(2.8f);
		Assert.False(l.failed.activeSelf);
		Host.Run(0.2f);
		Assert.True(l.failed.activeSelf);
	}

	[Fact]
	public void fire_shoots_a_missile_to_the_aimed_point()
	{
		Scene.Level l = Scene.MakeLevel();
		l.clock.bulletSound = new AudioClip();
		// The aim child's line and definer are switched off first, so the check after btn_Fire
		// shows the message turning them back on.
		GameObject aim = l.fighter.transform.GetChild(0).gameObject;
		aim.GetComponent<LineRenderer>().enabled = false;
		aim.GetComponent<TargetDefiner>().enabled = false;
		GameObject gun = Scene.Obj("gun", l.fighter, z: 0.5f);
		gun.Add<AudioSource>();
		fireController fire = gun.Add<fireController>();
		fire.bulletPos = gun.transform;
		fire.effect2 = Scene.Prefab("muzzle");
		fire.Missile = Scene.Prefab("missile", "Bullet").Box(0.2f);
		fire.Missile.Add<destroyOnCollision>();
		GameObject wall = Scene.Obj("wall", z: 20).Box(2);
		Host.Step();

		// No frame runs between the message and these checks, so sound, aim and gunIdle change
		// within the SendMessage call itself.
		l.camera.SendMessage("btn_Fire");
		Assert.Same(l.clock.bulletSound, l.camera.GetComponent<AudioSource>().lastPlayed);
		Assert.True(aim.GetComponent<LineRenderer>().enabled && aim.GetComponent<TargetDefiner>().enabled);
		Assert.True(l.fighter.GetComponent<Animation>().IsPlaying("gunIdle"));
		Host.Step();
		Assert.False(fireController.isBulletFired);
		Assert.Equal(gun.transform.position, fire.chunks2.transform.position);
		Assert.Equal(new Vector3(0, 0, 19), destroyOnCollision.targetPoint);
		GameObject missile = fire.bullet;
		Assert.Equal(0.5f, missile.transform.position.z, 3);
		// The missile moves 7 units a step: 0.5 → 7.5 → 14.5. The next step would reach 21.5, past
		// the aimed point, yet it must end on 19.
		Host.Step();
		Assert.Equal(7.5f, missile.transform.position.z, 3);
		Host.Step();
		Host.Step();
		Assert.Equal(19f, missile.transform.position.z, 3);
		// Touching the wall must destroy the missile at once, so Unity's truth test fails.
		missile.Touch("OnCollisionEnter", wall);
		Assert.False(missile);

		fireController.isBulletFired = true;
		l.camera.SendMessage("btn_Fired");
		Assert.False(fireController.isBulletFired);
	}

	[Fact]
	public void missile_hits_wound_and_kill_enemies_and_a_dead_citizen_fails()
	{
		Scene.Level l = Scene.MakeLevel();
		Scene.Fists(l.fighter);
		GameObject missile = Scene.Obj("missile", z: 5).Box(0.2f);
		fireController fire = missile.Add<fireController>();
		fire.effect = Scene.Prefab("effect");
		fire.newMaterial = new Material();
		GameObject enemy = Scene.Enemy(l.fighter, 3, 10, 10);
		// With a 1.5 s death1 clip, the enemy must still exist at 1.4 s and be gone by 1.6 s,
		// bracketing that length.
		enemy.GetComponent<Animation>().AddClip(new AnimationClip { length = 1.5f }, "death1");
		Citizen citizen = Scene.Obj("citizen").Add<Citizen>();
		citizen.levelFailComment = Scene.Obj("comment").Add<TextMesh>();
		Host.Step();
		fireController.enemyLifeCount = 0;

		// Hit one recolours part0 and starts react1 with isReacting set, and hit two recolours
		// part1. Hit three retags the enemy done, counts the kill and stops its patrol.
		missile.Touch("OnCollisionEnter", enemy);
		Assert.Same(fire.newMaterial, enemy.transform.GetChild(0).GetChild(0).GetComponent<MeshRenderer>().material);
		Assert.True(enemy.GetComponent<Animation>().IsPlaying("react1"));
		Assert.True(fireController.isReacting);
		missile.Touch("OnCollisionEnter", enemy);
		Assert.Same(fire.newMaterial, enemy.transform.GetChild(0).GetChild(1).GetComponent<MeshRenderer>().material);
		missile.Touch("OnCollisionEnter", enemy);
		Assert.Equal("done", enemy.tag);
		Assert.Equal(1, TimeController.enemyCounter);
		Assert.False(enemy.transform.GetChild(0).gameObject.activeSelf);
		Assert.False(enemy.GetComponent<charterscript2>().enabled);
		Assert.True(enemy.GetComponent<Animation>().IsPlaying("death1"));
		Host.Run(1.4f);
		Assert.True(enemy);
		Host.Run(0.2f);
		Assert.False(enemy);

		// A hit on one enemy does not count towards the next one's three.
		GameObject first = Scene.Enemy(l.fighter, 4, 10, 10), second = Scene.Enemy(l.fighter, 5, 12, 10);
		second.GetComponent<Animation>().AddClip(new AnimationClip { length = 1.5f }, "death1");
		// first takes one hit; second then needs three of its own and is still tagged Enemy after
		// two.
		missile.Touch("OnCollisionEnter", first);
		missile.Touch("OnCollisionEnter", second);
		missile.Touch("OnCollisionEnter", second);
		Assert.Equal("Enemy", second.tag);
		missile.Touch("OnCollisionEnter", second);
		Assert.Equal("done", second.tag);

		GameObject wall = Scene.Obj("wall", z: 30).Box();
		GameObject before = fire.chunks;
		// A hit on anything else makes a new chunks copy of effect and leaves enemyLifeCount at 0.
		missile.Touch("OnCollisionEnter", wall);
		Assert.NotSame(before, fire.chunks);
		Assert.Equal(0, fireController.enemyLifeCount);
		Assert.Equal("effect(Clone)", fire.chunks.name);

		GameObject walker = Scene.Obj("walker", x: 5, tag: "walker").Box();
		walker.Add<Animation>();
		walker.Add<CharterScript>();
		// Killing a citizen retags it done, stops its walk, plays death and sets the fail text.
		// The fail panel follows between 1.9 s and 2.1 s, with time stopped.
		missile.Touch("OnCollisionEnter", walker);
		Assert.Equal("done", walker.tag);
		Assert.False(walker.GetComponent<CharterScript>().enabled);
		Assert.True(walker.GetComponent<Animation>().IsPlaying("death"));
		Assert.Equal("You Kill The Citizen!", citizen.levelFailComment.text);
		Host.Run(1.9f);
		Assert.False(l.failed.activeSelf);
		Host.Run(0.2f);
		Assert.True(l.failed.activeSelf);
		Assert.Equal(0f, Time.timeScale);
	}

	[Fact]
	public void every_gunman_fires_through_its_own_fire_controller()
	{
		foreach (string n in new[] { "", "1", "2", "3", "4", "5", "6", "7", "8", "9", "10", "11", "12", "13", "14" })
		{
			GameObject hero = Scene.MakeLevel().fighter.Box();
			// Finds each numbered EnemyAttack and EnemyFireController pair by name in the same
			// assembly; the empty suffix picks the unnumbered pair.
			System.Type attackType = typeof(EnemyAttack).Assembly.GetType("EnemyAttack" + n);
			System.Type fireType = typeof(EnemyAttack).Assembly.GetType("EnemyFireController" + n);
			GameObject gunner = Scene.Obj("gunner" + n, z: 10, tag: "Enemy");
			gunner.Add<AudioSource>();
			gunner.Add<Animation>();
			gunner.Add<charterscript2>();
			// dynamic lets one body set the same-named fields on all fifteen pairs of types.
			dynamic attack = gunner.AddComponent(attackType);
			attack.hero = hero;
			attack.gun = Scene.Obj("gun", gunner);
			attack.pistol = Scene.Obj("pistol", gunner);
			attack.look = Scene.Obj("look", gunner);
			attack.enemyfiresound = new AudioClip();
			dynamic fire = gunner.AddComponent(fireType);
			fire.bulletPos = gunner.transform;
			fire.nc = gunner;
			fire.effect2 = Scene.Prefab("muzzle");
			fire.effect = Scene.Prefab("blood");
			fire.Missile = Scene.Prefab("projectile");
			fire.Missile.AddComponent(fireType);
			// First frame: patrol off, fire sound and pistolshoot playing, a muzzle copy made, and
			// a shot at z 8, 2 units from the gunner toward the hero at the origin.
			Host.Step();
			Assert.False(gunner.GetComponent<charterscript2>().enabled);
			Assert.Same(attack.enemyfiresound, gunner.GetComponent<AudioSource>().lastPlayed);
			Assert.True(gunner.GetComponent<Animation>().IsPlaying("pistolshoot"));
			Assert.Equal("muzzle(Clone)", ((GameObject)fire.chunks2).name);
			GameObject shot = fire.bullet;
			Assert.Equal(8f, shot.transform.position.z, 3);
			Host.Run(0.3f);
			Assert.Equal(Vector3.zero, shot.transform.position);
			Assert.False(shot);
			// The gunner must idle by 0.85 s, must not fire again before 2.75 s, and must fire by
			// 2.85 s.
			Host.Run(0.55f);
			Assert.True(gunner.GetComponent<Animation>().IsPlaying("gunIdle"));
			Host.Run(1.9f);
			Assert.False((bool)(GameObject)fire.bullet, "pair " + n + " fired again too soon");
			Host.Run(0.1f);
			shot = fire.bullet;
			Assert.True(shot, "pair " + n + " fires again");

			// A trigger hit on the hero removes the shot, takes 0.02 health (1 → 0.98), starts
			// react1 and hides the aiming line.
			shot.Touch("OnTriggerEnter", hero);
			Assert.False(shot);
			Assert.Equal(0.98f, TimeController.playerMinHealt, 3);
			Assert.True(hero.GetComponent<Animation>().IsPlaying("react1"));
			Assert.False(hero.GetComponentInChildren<LineRenderer>().enabled);

			// At z 40 the hero is 30 from the gunner, and the gunner must be back on patrol and
			// walking.
			hero.transform.position = new Vector3(0, 0, 40);
			Host.Step();
			Assert.True(gunner.GetComponent<charterscript2>().enabled);
			Assert.True(gunner.GetComponent<Animation>().IsPlaying("walk2"));
		}
	}

	[Fact]
	public void enemies_aim_at_the_fighter_or_the_car_within_60()
	{
		Scene.New();
		GameObject fighter = Scene.Obj("fighter", z: 50);
		GameObject car = Scene.Obj("car", x: 30);
		GameObject enemy = Scene.Obj("enemy");
		enemyShootController shooter = enemy.Add<enemyShootController>();
		shooter.fighter = fighter;
		shooter.car = car;
		GameObject head = Scene.Obj("head", enemy, y: 1);
		AILook look = head.Add<AILook>();
		// isCar is static, so it is set here and restored at the end.
		TimeController.isCar = false;
		Host.Step();
		Host.Step();
		Assert.True(look.enabled);
		Assert.True(Faces(head, fighter));

		// At 61 the fighter is past the 60 range, so looking must stop.
		fighter.transform.position = new Vector3(0, 0, 61);
		Host.Step();
		Assert.False(look.enabled);

		TimeController.isCar = true;
		Host.Step();
		Host.Step();
		Assert.True(look.enabled);
		Assert.True(Faces(head, car));
		TimeController.isCar = false;
	}

	[Fact]
	public void enemies_on_the_four_rays_are_knocked_out()
	{
		Scene.New();
		Scene.Obj("firearea").Add<firearea>();
		firearea.counter = 7;
		GameObject player = Scene.Obj("player");
		player.Add<playerscript>();
		GameObject[] enemies = new GameObject[5];
		// Four enemies stand 3 from the player, one on each ray: +z, −z, −x and +x. A fifth stands
		// at z 4.6 behind the first on the +z ray and must keep its collider.
		float[,] at = { { 0, 3 }, { 0, -3 }, { -3, 0 }, { 3, 0 }, { 0, 4.6f } };
		for (int i = 0; i < 5; i++)
		{
			enemies[i] = Scene.Obj("enemy" + i, x: at[i, 0], z: at[i, 1], tag: "enemy").Box();
			enemies[i].Add<Animation>();
			enemies[i].Add<CharterScript>();
			// Five marker children in this order. After a knock-out only index 3, red, should be
			// on, and it must go off again within 2 s.
			foreach (string marker in new[] { "green1", "green2", "green3", "red", "round" }) Scene.Obj(marker, enemies[i]);
		}
		Host.Step();
		Assert.Equal(4, firearea.counter);
		for (int i = 0; i < 4; i++)
		{
			GameObject e = enemies[i];
			Assert.False(e.GetComponent<BoxCollider>().enabled);
			Assert.True(e.GetComponent<Animation>().IsPlaying("death"));
			Assert.False(e.GetComponent<CharterScript>().enabled);
			for (int child = 0; child < 5; child++) Assert.Equal(child == 3, e.transform.GetChild(child).gameObject.activeSelf);
		}
		Host.Step();
		Assert.True(enemies[4].GetComponent<BoxCollider>().enabled);
		Assert.Equal(4, firearea.counter);
		Host.Run(2f);
		for (int i = 0; i < 4; i++) Assert.False(enemies[i].transform.GetChild(3).gameObject.activeSelf);
	}
}
