/*
 * Exercises the player's movement, health and sanity bars, attack and scene transition on a
 * hand-built hierarchy. A Player object holds the Rigidbody2D and Animator, and a Body child
 * tagged Player carries the components under test. xUnit builds a new instance for each test, so
 * the data asset, the spawn asset and the objects start fresh every time. Speeds are read from the
 * x distance moved in one FixedUpdate. With the base class's deltaTime of 0.02, a step of 0.08
 * means 4 units per second.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayerTests : SceneTest
{
    private readonly PlayerDataSO data = ScriptableObject.CreateInstance<PlayerDataSO>();
    private readonly PlayerVectorValuesSO spawn = ScriptableObject.CreateInstance<PlayerVectorValuesSO>();
    private readonly GameObject player = Make("Player");
    private readonly GameObject body;
    private readonly Animator animator;

    public PlayerTests()
    {
        player.AddComponent<Rigidbody2D>();
        animator = player.AddComponent<Animator>();
        // The components sit on the child while the body and animator sit on the parent. The
        // position and animator assertions therefore show the child acting on its parent.
        body = Make("Body", player, "Player");
        PlayerMovement movement = body.AddComponent<PlayerMovement>();
        movement.playerData = data;
        movement.startPosition = spawn;
    }

    /// <summary>
    /// Returns how far one FixedUpdate moved the parent along x. Each call also ends a frame
    /// through Frame.
    /// </summary>
    private float Step()
    {
        float before = player.transform.position.x;
        Frame("FixedUpdate", body);
        return player.transform.position.x - before;
    }

    [Fact]
    public void PlayerStartsAtTheSpawnAndWalksOrRunsWithTheAxis()
    {
        spawn.playerVector = new Vector2(2f, 1f);
        Frame("Start", body);
        Assert.Equal((2f, 1f), (player.transform.position.x, player.transform.position.y));

        Input.SetAxis("Horizontal", 1f);
        // The first Step after an input change is discarded and only the second is measured, so
        // the figure reflects the speed once the new input is in effect.
        Step();
        Assert.Equal(0.08f, Step(), 3);
        Assert.Equal((1f, 0f, true), (animator.GetFloat("Horizontal"), animator.GetFloat("Vertical"), animator.GetBool("IsMoving")));

        // Running at 5 units per second (0.1 per step) drains sanity by 0.3 per step: two steps
        // take 50 to 49.4.
        data.sanity = 50f;
        Input.Press(KeyCode.LeftShift);
        Step();
        Assert.Equal(0.1f, Step(), 3);
        Assert.Equal(49.4f, data.sanity, 3);

        // After shift and the axis are released, one step regains 0.3 sanity (49.4 to 49.7). It
        // also sets moveSpeed to 4, the walking speed, rather than the asset's default of 3.
        Input.Release(KeyCode.LeftShift);
        Input.SetAxis("Horizontal", 0f);
        Step();
        Assert.Equal((4f, 49.7f, false), (data.moveSpeed, MathF.Round(data.sanity, 3), animator.GetBool("IsMoving")));
    }

    [Fact]
    public void RunningOutOfSanitySlowsThePlayerAndKeepsSanityAtZero()
    {
        // From 0.2 sanity, the first running step sets speed 5. The next steps would take sanity
        // below zero, but it is held at 0 and speed drops to 3 even though shift is still pressed.
        Frame("Start", body);
        data.sanity = 0.2f;
        Input.Press(KeyCode.LeftShift);
        Step();
        Assert.Equal(5f, data.moveSpeed);
        Step();
        Step();
        Assert.Equal((3f, 0f), (data.moveSpeed, data.sanity));
    }

    /// <summary>
    /// Attaches a PlayerHealth to the given object with its own slider, fill image and the
    /// red-yellow-green Bands gradient, all reading the test's data asset.
    /// </summary>
    private (PlayerHealth, Slider, Image) HealthBar(GameObject on)
    {
        Slider slider = Make("Bar").AddComponent<Slider>();
        Image fill = Make("Fill").AddComponent<Image>();
        PlayerHealth health = on.AddComponent<PlayerHealth>().SetField("healthSlider", slider).SetField("gradient", Bands()).SetField("fill", fill);
        health.playerData = data;
        return (health, slider, fill);
    }

    [Fact]
    public void HealthBarShowsHealthAndHealingStopsAtMaxHealth()
    {
        (PlayerHealth health, Slider slider, Image fill) = HealthBar(body);
        // maxHealth is raised before Start, so the slider's maxValue of 120 shows that Start reads
        // it from the asset.
        data.maxHealth = 120;
        Frame("Start", body);
        Assert.Equal(120f, slider.maxValue);

        data.health = 110;
        Frame("Update", body);
        Assert.Equal((110f, Green), (slider.value, fill.color));

        // Healing 30 from 110 would give 140 but stops at maxHealth, 120. Losing 60 then leaves
        // 60, which falls in the yellow band.
        health.PlayerHealthUpdate(30);
        Assert.Equal(120, data.health);
        health.PlayerHealthUpdate(-60);
        Frame("Update", body);
        Assert.Equal((60f, Yellow), (slider.value, fill.color));
    }

    [Fact]
    public void PlayerAndEnemyHealthColourBandsSplitAtThirtyAndSeventy()
    {
        (PlayerHealth health, _, Image fill) = HealthBar(body);
        Image enemyFill = Make("Fill").AddComponent<Image>();
        EnemyHealth enemy = Make("Enemy").AddComponent<EnemyHealth>().SetField("gradient", Bands()).SetField("fill", enemyFill);
        // Boundary pairs: 30 is still red and 31 yellow, 70 is still yellow and 71 green, the same
        // for player and enemy.
        foreach ((int value, Color colour) in new[] { (30, Red), (31, Yellow), (70, Yellow), (71, Green) })
        {
            health.SetHealthBarColor(value);
            enemy.SetHealthBarColor(value);
            Assert.Equal((colour, colour), (fill.color, enemyFill.color));
        }
    }

    [Fact]
    public void PlayerDeathAtZeroLoadsTheEndScreen()
    {
        (PlayerHealth health, _, _) = HealthBar(body);
        // Default health 100 minus 99 leaves 1 and the scene unchanged. A further -5 is clamped to
        // 0 rather than -4 and loads the end screen at index 13.
        health.PlayerHealthUpdate(-99);
        Assert.Equal(0, ActiveScene);
        health.PlayerHealthUpdate(-5);
        Assert.Equal((0, 13), (data.health, ActiveScene));
    }

    [Fact]
    public void SanityBarShowsSanityInFullColourUntilZero()
    {
        Slider slider = Make("Bar").AddComponent<Slider>();
        Image fill = Make("Fill").AddComponent<Image>();
        body.AddComponent<PlayerSanity>().SetField("sanitySlider", slider).SetField("gradient", Bands()).SetField("fill", fill).playerData = data;
        Frame("Start", body);

        // Unlike health, sanity 40 still shows green: the fill keeps full colour above zero and
        // turns red only at 0. The bar's maxValue is 100.
        data.sanity = 40f;
        Frame("Update", body);
        Assert.Equal((100f, 40f, Green), (slider.maxValue, slider.value, fill.color));
        data.sanity = 0f;
        Frame("Update", body);
        Assert.Equal((0f, Red), (slider.value, fill.color));
    }

    [Fact]
    public void AttackAnimatesOnSpaceAndHitsAnEnemyForTen()
    {
        // The weapon is a child tagged PlayerAttack, and IsAttack is read from the parent's
        // Animator. Space sets the flag on that Update, and it is false again on the Update after
        // Input.NextFrame.
        GameObject weapon = Make("Attack", player, "PlayerAttack");
        weapon.AddComponent<PlayerAttack>();
        Frame("Start", weapon);
        Input.Press(KeyCode.Space);
        weapon.SendMessage("Update");
        Assert.True(animator.GetBool("IsAttack"));
        Input.NextFrame();
        weapon.SendMessage("Update");
        Assert.False(animator.GetBool("IsAttack"));

        EnemyDataSO enemyData = ScriptableObject.CreateInstance<EnemyDataSO>();
        enemyData.enemyHealth = 100;
        (_, GameObject enemyHealth, Slider bar) = EnemyTests.Enemy(enemyData);
        weapon.SendMessage("OnTriggerEnter2D", enemyHealth.GetComponent<Collider2D>());
        Assert.Equal((90, 90f), (enemyData.enemyHealth, bar.value));
    }

    [Fact]
    public void SceneTransitionStoresTheSpawnAndLoadsTheNextScene()
    {
        GameObject door = Make("Door");
        SceneTransition transition = door.AddComponent<SceneTransition>();
        (transition.sceneIndex, transition.playerPosition, transition.vectorStorage) = (4, new Vector2(5f, 6f), spawn);

        // A collider tagged Enemy must not trigger the door, while the Body's collider, tagged
        // Player, loads index 4.
        door.SendMessage("OnTriggerEnter2D", Collider("Enemy"));
        Assert.Equal(0, ActiveScene);
        door.SendMessage("OnTriggerEnter2D", body.AddComponent<Collider2D>());
        Assert.Equal(4, ActiveScene);

        // The door wrote (5, 6) into the shared spawn asset, so the Body's next Start places the
        // player there.
        Frame("Start", body);
        Assert.Equal((5f, 6f), (player.transform.position.x, player.transform.position.y));
    }
}
