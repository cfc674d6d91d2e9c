/*
 * Checks a melee enemy's range, damage and death, a ranged enemy's aim and bullet, and a spawner's
 * waves, in scenes built with GameScene. Each test advances time by exact amounts, so the asserted
 * counts and positions mark when things happen.
 */
using UnityEngine;
using Xunit;

public class EnemyTests : SceneTest
{
    [Fact]
    public void EnemyOutOfRangeWaitsAndDiesWhenLifeRunsOut()
    {
        GameScene.MakePlayer(Vector3.zero);
        var enemy = GameScene.MakeMelee(new Vector3(0, 0, 10.5f));
        Host.Run(1f);
        Assert.Equal(10.5f, enemy.transform.position.z);
        // Life survives one blow of 60 but not two; the death only shows as null after a frame,
        // when the destroy queue is drained.
        enemy.ReceiveDamage(60);
        Host.Frame(0.02f);
        Assert.False(enemy == null);
        enemy.ReceiveDamage(60);
        Host.Frame(0.02f);
        Assert.True(enemy == null);
    }

    [Fact]
    public void MeleeEnemyWalksUpAndHitsOncePerCooldown()
    {
        GameScene.MakePlayer(Vector3.zero);
        var enemy = GameScene.MakeMelee(new Vector3(0, 0, 5));
        Host.Run(1.4f);
        Assert.InRange(enemy.transform.position.z, 1.9f, 2f);
        Assert.Equal(100f, LifeSlider.value);
        // Still 100 after 1.4 s but 90 by 3.1 s: one hit of 10 in that window.
        Host.Run(1.7f);
        Assert.Equal(90f, LifeSlider.value);
    }

    [Fact]
    public void RangedEnemyTurnsAndItsBulletHitsThePlayer()
    {
        GameScene.MakePlayer(Vector3.zero);
        var enemy = GameScene.MakeRanged(new Vector3(0, 0, 6));
        Host.Run(2.9f);
        Assert.Equal(0, Count<Bullet>());
        Host.Run(0.2f);
        Assert.Equal(1, Count<Bullet>());
        // From z = 6, facing the player at the origin means yaw 180, toward -Z.
        Assert.Equal(180f, enemy.transform.eulerAngles.y, 1);
        Host.Run(1f);
        Assert.Equal(90f, LifeSlider.value);
        Assert.Equal(0, Count<Bullet>());
    }

    [Fact]
    public void SpawnerWaitsForThePlayerSendsAWaveAndReplacesTheDeadWhileInRange()
    {
        var player = GameScene.MakePlayer(new Vector3(0, 0, 30));
        var spawner = GameScene.MakeSpawner(Vector3.zero);
        Host.Run(1f);
        Assert.Equal(0, Count<Enemy>());
        player.transform.position = Vector3.zero;
        Host.Frame(0.02f);
        var wave = Object.FindObjectsOfType<Enemy>();
        Assert.Equal(4, wave.Length);
        Assert.All(wave, e => Assert.InRange(Vector3.Distance(e.transform.position, spawner.transform.position), 0f, 10f));
        Host.Run(0.1f);
        wave[0].ReceiveDamage(100);
        wave[1].ReceiveDamage(100);
        Host.Run(0.1f);
        // Two kills out of four still leave three 0.1 s later, and a fourth appears only between
        // 4.7 and 5.1 s after the kills.
        Assert.Equal(3, Count<Enemy>());
        Host.Run(4.6f);
        Assert.Equal(3, Count<Enemy>());
        Host.Run(0.4f);
        Assert.Equal(4, Count<Enemy>());
        spawner.ReceiveDamage(100);
        Host.Frame(0.02f);
        Assert.True(spawner == null);
    }
}
