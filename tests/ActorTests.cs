/*
 * Drives the player controller and the patrolling enemy by sending FixedUpdate, Update and contact
 * messages straight to their objects. Nothing moves the bodies here, so between steps the tests
 * set the contact mask and velocity by hand to stand for ground, air and landing. Enemy contacts
 * lead to scene fades, which Faded runs to the end.
 */
using UnityEngine;
using Xunit;

public class PlayerTests : Harness
{
    private readonly playerController player;
    private readonly Rigidbody2D body;
    private readonly Animator anim;

    public PlayerTests()
    {
        player = Player();
        body = player.GetComponent<Rigidbody2D>();
        anim = player.GetComponent<Animator>();
    }

    /// <summary>
    /// Only FixedUpdate is sent, so positions never change and ground contact is whatever the test
    /// last set.
    /// </summary>
    private void Step() => player.gameObject.SendMessage("FixedUpdate");

    [Fact]
    public void RunsFacesJumpsFallsAndLands()
    {
        Input.axes["Horizontal"] = -1;
        Step();
        // -6 matches speed 300 times the harness's deltaTime of 0.02, and a scale x of -1 is the
        // player facing left.
        Assert.Equal(-6f, body.velocity.x, 3);
        Assert.Equal(-1f, player.transform.localScale.x);
        Assert.Equal(1f, anim.GetFloat("running"));

        Input.axes["Horizontal"] = 1;
        Input.buttons.Add("Jump");
        Step();
        Assert.Equal((6f, 1f), (body.velocity.x, player.transform.localScale.x));
        // 10 matches jumpforce 500 times 0.02; the jump is allowed because Player sets the mask to
        // the ground bit.
        Assert.Equal(10f, body.velocity.y, 3);
        Assert.True(anim.GetBool("jumping"));

        Input.buttons.Clear();
        // Leaving the ground while moving down clears jumping and sets falling.
        player.coll.touchingLayers = 0;
        body.velocity = new Vector2(6, -1);
        Step();
        Assert.False(anim.GetBool("jumping"));
        Assert.True(anim.GetBool("falling"));

        player.coll.touchingLayers = 1;
        body.velocity = new Vector2(6, 0);
        Step();
        Assert.False(anim.GetBool("falling"));
        Assert.True(anim.GetBool("idle"));

        // Walking off an edge without a jump goes from idle straight to falling.
        player.coll.touchingLayers = 0;
        body.velocity = new Vector2(6, -1);
        Step();
        Assert.False(anim.GetBool("idle"));
        Assert.True(anim.GetBool("falling"));
    }

    [Fact]
    public void JumpNeedsGround()
    {
        // With no ground contact, the Jump button leaves the y velocity at 0.
        player.coll.touchingLayers = 0;
        Input.buttons.Add("Jump");
        Step();
        Assert.Equal(0f, body.velocity.y);
        Assert.False(anim.GetBool("jumping"));
    }

    [Fact]
    public void PickupAddsShieldAndAShieldedTouchHitsTheEnemy()
    {
        var enemy = Enemy();
        // The new collider tagged Collection is the pickup; its object is destroyed and the shield
        // count rises to 1.
        var pickup = Touch(player, "OnTriggerEnter2D", "Collection");
        Assert.True(pickup.gameObject.destroyed);
        Assert.Equal(1, player.Shield);

        player.gameObject.SendMessage("OnTriggerEnter2D", enemy.GetComponent<Collider2D>());
        Assert.Equal(-1, enemy.Damage);
        Assert.True(enemy.GetComponent<Animator>().GetBool("death"));
        // While the shield is held, the enemy contact sets no hurt flag.
        Step();
        Assert.False(anim.GetBool("hurt"));
    }

    [Fact]
    public void UnshieldedTouchHurtsOnlyInTheAirAndHurtEndsOnceSlowed()
    {
        var enemy = Enemy().GetComponent<Collider2D>();
        player.gameObject.SendMessage("OnTriggerEnter2D", enemy);
        Step();
        Assert.False(anim.GetBool("hurt"));

        // Setting jumping by hand stands for being in the air, where an unshielded touch hurts.
        anim.SetBool("jumping", true);
        player.gameObject.SendMessage("OnTriggerEnter2D", enemy);
        body.velocity = new Vector2(5, 0);
        Input.axes["Horizontal"] = -1;
        Step();
        Assert.True(anim.GetBool("hurt"));
        // While hurt, the -1 axis is not applied, so the x velocity stays 5 instead of becoming
        // -6.
        Assert.Equal(5f, body.velocity.x);

        body.velocity = new Vector2(2, 0);
        Step();
        Assert.False(anim.GetBool("hurt"));
        Assert.True(anim.GetBool("idle"));
    }

    [Fact]
    public void FallingOntoAnEnemyStompsAndASideHitKnocksBack()
    {
        // The enemy at y 0 sits under the player at the default y 1, so the falling contact is a
        // stomp; its bounce of 10 equals a jump.
        var enemy = Enemy(0, 0);
        anim.SetBool("falling", true);
        player.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(enemy.gameObject));
        Assert.Equal(-1, enemy.Damage);
        Assert.Equal(10f, body.velocity.y, 3);
        Assert.True(anim.GetBool("jumping"));

        // This player at (-1, 0) is level with the enemy and to its left, so the contact comes
        // from the side and knocks it back to an x velocity of -5.
        var side = Player(-1, 0);
        side.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(enemy.gameObject));
        side.gameObject.SendMessage("FixedUpdate");
        Assert.Equal(-5f, side.GetComponent<Rigidbody2D>().velocity.x);
        Assert.True(side.GetComponent<Animator>().GetBool("hurt"));
    }
}

public class EnemyTests : Harness
{
    [Fact]
    public void PatrolsBetweenItsCachedBoundsAndTurns()
    {
        var enemy = Enemy();
        var body = enemy.GetComponent<Rigidbody2D>();
        // Add has already sent Start, and both bound markers are destroyed by then; the patrol
        // below still turns at -5 and 5.
        Assert.True(enemy.leftpoint.gameObject.destroyed);
        Assert.True(enemy.rightpoint.gameObject.destroyed);

        enemy.gameObject.SendMessage("Update");
        Assert.Equal(-2f, body.velocity.x);

        // -5.1 is just past the left bound of x - 5 = -5; after this the enemy heads right at
        // speed 2 with scale x -1.
        enemy.transform.position = new Vector2(-5.1f, 1);
        enemy.gameObject.SendMessage("Update");
        enemy.gameObject.SendMessage("Update");
        Assert.Equal((2f, -1f), (body.velocity.x, enemy.transform.localScale.x));

        enemy.transform.position = new Vector2(5.1f, 1);
        enemy.gameObject.SendMessage("Update");
        enemy.gameObject.SendMessage("Update");
        Assert.Equal((-2f, 1f), (body.velocity.x, enemy.transform.localScale.x));
    }

    [Fact]
    public void PlayerContactsFreezeTimeAndFadeToTheEndingOfChang()
    {
        var enemy = Enemy();
        // With these values, one player touch alone leaves time running, and JumpOn leaves Damage
        // at 0.
        enemy.Chang = 2;
        enemy.Jing = 1;
        Touch(enemy, "OnTriggerEnter2D");
        enemy.gameObject.SendMessage("Update");
        Assert.Equal(1f, Time.timeScale);
        enemy.JumpOn();
        Assert.Equal(0, enemy.Damage);

        Touch(enemy, "OnTriggerEnter2D");
        Touch(enemy, "OnTriggerEnter2D");
        // After two more touches, Update freezes time and fades to SampleScene4; FadeInOut sets
        // timeScale back to 1 just before it loads, which the next assert sees.
        enemy.gameObject.SendMessage("Update");
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal("SampleScene4", Faded());
        Assert.Equal(1f, Time.timeScale);

        enemy.gameObject.SendMessage("Death");
        Assert.True(enemy.gameObject.destroyed);
    }

    [Fact]
    public void ChangBelowJingFadesToSampleScene5()
    {
        var enemy = Enemy();
        enemy.Jing = 1;
        enemy.Damage = 2;
        enemy.gameObject.SendMessage("Update");
        Assert.Equal("SampleScene5", Faded());
    }
}
