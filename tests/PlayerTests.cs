/*
 * Checks the player's movement, jump, damage and attack through virtual input, scripted animation
 * events and Host frames. The constructor builds the player and runs five frames so its behaviours
 * have had Start before a test presses anything.
 */
using UnityEngine;
using UnityEngine.InputSystem;
using Xunit;

public class PlayerTests : SceneTest
{
    readonly PlayerEvents player;

    public PlayerTests()
    {
        player = GameScene.MakePlayer(Vector3.zero);
        Host.Run(0.1f);
    }

    string Playing => player.GetComponent<Animator>().playing;

    [Fact]
    public void WalkIgnoresTheDeadZoneFollowsTheFlattenedCameraTurnsAndIdlesOnStopping()
    {
        // A stick at (0.05, 0.05), about 0.07 long, lies inside the dead zone, so the player stays
        // at the origin.
        VirtualDevice.Perform("Move", new Vector2(0.05f, 0.05f));
        Host.Run(0.5f);
        Assert.True(player.transform.position == Vector3.zero);
        // With pitch 30 and yaw 90 the camera's forward is (0.87, -0.5, 0); flattened, it is +X,
        // so forward input walks along X, 5 units in one second.
        GameObject.Find("Main Camera").transform.rotation = Quaternion.Euler(30, 90, 0);
        VirtualDevice.Perform("Move", new Vector2(0, 1));
        Host.Run(1f);
        Assert.Equal(5f, player.transform.position.x, 2);
        Assert.Equal(90f, player.transform.eulerAngles.y, 1);
        Assert.Equal("Rig_Trotar", Playing);
        VirtualDevice.Perform("Move", Vector2.zero);
        Host.Frame(0.02f);
        Assert.Equal("Rig_Idle", Playing);
    }

    [Fact]
    public void JumpLiftsOnlyFromTheGroundAndGravityBringsItBack()
    {
        VirtualDevice.Perform("Jump");
        // Perform raises the callback at once, so the jump animation is set before any frame runs.
        Assert.Equal("Rig_Salto", Playing);
        Host.Run(0.4f);
        VirtualDevice.Perform("Jump");
        Host.Run(0.2f);
        // A second press in the air would carry it well above jumpHeight.
        Assert.InRange(player.transform.position.y, 1.5f, 2f);
        Host.Run(1f);
        // Exactly 0, because the stub controller snaps the player onto the plane y = 0 on landing.
        Assert.Equal(0f, player.transform.position.y);
    }

    [Fact]
    public void DamageStopsMovementUntilStopMoveAndDeathIsTheLastAnimation()
    {
        Assert.Equal(100f, LifeSlider.maxValue);
        VirtualDevice.Perform("Move", new Vector2(0, 1));
        player.ReceiveDamage(30);
        Host.Run(0.5f);
        Assert.Equal(70f, LifeSlider.value);
        Assert.Equal("Rig_Dano", Playing);
        // While Rig_Dano plays, forward input moves nothing; after StopMove, 0.5 s at 5 units per
        // second gives 2.5.
        Assert.Equal(0f, player.transform.position.z);
        player.StopMove();
        Host.Run(0.5f);
        Assert.Equal(2.5f, player.transform.position.z, 2);
        player.ReceiveDamage(500);
        player.StopMove();
        Host.Run(0.5f);
        Assert.Equal(0f, LifeSlider.value);
        Assert.Equal("Rig_Muerte", Playing);
        Assert.Equal(2.5f, player.transform.position.z, 2);
    }

    [Fact]
    public void AttackPlaysTheBlowThatTakesFiveFromAnEnemyAndNothingElse()
    {
        var enemy = GameScene.MakeMelee(new Vector3(0, 0, 50));
        VirtualDevice.Perform("Attack");
        Host.Frame(0.02f);
        Assert.Equal("Rig_Golpe", Playing);
        player.MakeDamage(enemy.gameObject);
        player.MakeDamage(GameObject.Find("Main Camera"));
        Assert.Equal(95, enemy.currentLife);
    }
}
