using UnityEngine;
using Xunit;

public class FightTests
{
	[Fact]
	public void J12_three_punches_recolour_the_body_and_kill_the_enemy()
	{
		Scene.Level l = Scene.MakeLevel();
		enemyDetector fists = Scene.Fists(l.fighter);
		GameObject enemy = Scene.Enemy(l.fighter, 1, 0, 1.2f);
		Renderer part0 = enemy.transform.GetChild(0).GetChild(0).GetComponent<MeshRenderer>();
		Renderer part1 = enemy.transform.GetChild(0).GetChild(1).GetComponent<MeshRenderer>();
		Host.Run(0.5f);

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
}
