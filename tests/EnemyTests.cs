/*
 * Builds enemies the way the scene does and checks their scripts on the stub engine: the health
 * bar's range and screen position, the cap on healing, destruction of the whole enemy at zero
 * health, chasing through the NavMeshAgent with the animator facing the target, contact damage
 * paced by attack speed, and the boss level's gating of guardians and key. Each test gets a fresh
 * EnemyDataSO with 80 health, since xUnit builds a new instance per test.
 */
using Unity.VisualScripting;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;

public class EnemyTests : SceneTest
{
    private readonly EnemyDataSO data = ScriptableObject.CreateInstance<EnemyDataSO>();

    public EnemyTests()
    {
        data.enemyHealth = 80;
    }

    /// <summary>
    /// An enemy as the scene builds it: agent and animator on the parent, the health trigger on a
    /// child with its bar below it.
    /// </summary>
    public static (GameObject, GameObject, Slider) Enemy(EnemyDataSO data)
    {
        GameObject enemy = Make("Enemy");
        enemy.AddComponent<NavMeshAgent>();
        enemy.AddComponent<Animator>();
        GameObject health = Make("Health", enemy, "EnemyHealth");
        health.AddComponent<Collider2D>();
        Slider bar = Make("Bar", health).AddComponent<Slider>();
        health.AddComponent<EnemyHealth>().SetField("gradient", Bands()).SetField("fill", Make("Fill").AddComponent<Image>())
            .SetField("offset", new Vector3(0f, 1f, 0f)).enemyData = data;
        // Start is sent by hand because Enemy returns before any frame runs; the tests read the
        // bar as Start left it.
        health.SendMessage("Start");
        return (enemy, health, bar);
    }

    [Fact]
    public void HealthBarSpansAHundredFollowsTheEnemyAndCapsHealing()
    {
        Make("Camera", null, "MainCamera").AddComponent<Camera>().transform.position = new Vector3(1f, 1f, -10f);
        (GameObject enemy, GameObject health, Slider bar) = Enemy(data);
        // The bar spans 100 while the data starts at 80, so its maximum is not the current health.
        Assert.Equal((100f, 80f), (bar.maxValue, bar.value));

        // Camera at (1, 1, -10), enemy at (4, 5, 0) plus offset (0, 1, 0) gives world (4, 6, 0);
        // the stub camera subtracts its own position, giving (3, 5, 10).
        enemy.transform.position = new Vector3(4f, 5f, 0f);
        Frame("Update", health);
        Assert.Equal(new Vector3(3f, 5f, 10f), bar.transform.position);

        // 80 plus 50 would be 130; health is held at the 100 maximum.
        health.GetComponent<EnemyHealth>().EnemyHealthUpdate(50);
        Assert.Equal(100, data.enemyHealth);
    }

    [Fact]
    public void EnemyDeathAtZeroDestroysTheEnemy()
    {
        (GameObject enemy, GameObject health, _) = Enemy(data);
        // 80 - 79 leaves 1, still alive; the next -5 would give -4, which is stored as 0 and
        // destroys the parent enemy, not only the health child.
        health.GetComponent<EnemyHealth>().EnemyHealthUpdate(-79);
        Assert.False(enemy.IsDestroyed());
        health.GetComponent<EnemyHealth>().EnemyHealthUpdate(-5);
        Assert.Equal(0, data.enemyHealth);
        Assert.True(enemy.IsDestroyed());
    }

    [Fact]
    public void EnemyChasesTheTargetAndFacesIt()
    {
        data.moveSpeed = 2f;
        (GameObject enemy, _, _) = Enemy(data);
        GameObject target = Make("Target");
        target.transform.position = new Vector3(3f, 4f, 0f);
        // Legs is a child of the enemy, and the asserts read the agent and animator on that
        // parent, which is where EnemyMovement is expected to drive them.
        GameObject legs = Make("Legs", enemy);
        legs.AddComponent<EnemyMovement>().SetField("enemyData", data).SetField("target", target.transform);
        Frame("Start", legs);
        Frame("Update", legs);

        NavMeshAgent agent = enemy.GetComponent<NavMeshAgent>();
        Animator animator = enemy.GetComponent<Animator>();
        Assert.Equal((2f, false, false, target.transform.position), (agent.speed, agent.updateRotation, agent.updateUpAxis, agent.destination));
        // From the origin to (3, 4, 0) is 5 units, so the facing direction is (0.6, 0.8).
        Assert.Equal((0.6f, 0.8f, true), (animator.GetFloat("Horizontal"), animator.GetFloat("Vertical"), animator.GetBool("IsMoving")));
    }

    [Fact]
    public void EnemyHitsThePlayerOnceEachAttackSpeedOfContact()
    {
        (data.attackSpeed, data.inflictDamage) = (0.05f, 10);
        PlayerDataSO playerData = ScriptableObject.CreateInstance<PlayerDataSO>();
        GameObject playerHealth = Make("PlayerHealth", null, "PlayerHealth");
        Slider bar = Make("Bar").AddComponent<Slider>();
        // The stub Slider clamps value to maxValue, which defaults to 1, so the bar is widened to
        // hold 90.
        bar.maxValue = 100f;
        playerHealth.AddComponent<PlayerHealth>().SetField("healthSlider", bar).SetField("gradient", Bands())
            .SetField("fill", Make("Fill").AddComponent<Image>()).playerData = playerData;
        Collider2D contact = playerHealth.AddComponent<Collider2D>();
        GameObject claws = Make("Claws");
        claws.AddComponent<EnemyAttack>().SetField("enemyData", data);

        // After the Collider("Player") contact and three more, health is still 100; the fourth
        // contact with the PlayerHealth collider takes 10, and the same cycle then takes it to 80.
        claws.SendMessage("OnTriggerStay2D", Collider("Player"));
        for (int frame = 0; frame < 3; frame++)
        {
            claws.SendMessage("OnTriggerStay2D", contact);
        }
        Assert.Equal(100, playerData.health);
        claws.SendMessage("OnTriggerStay2D", contact);
        Assert.Equal((90, 90f), (playerData.health, bar.value));
        for (int frame = 0; frame < 3; frame++)
        {
            claws.SendMessage("OnTriggerStay2D", contact);
        }
        Assert.Equal(90, playerData.health);
        claws.SendMessage("OnTriggerStay2D", contact);
        Assert.Equal(80, playerData.health);
    }

    [Fact]
    public void BossKeyShowsAfterTheTorchesAndThenTheGuardiansAreDown()
    {
        GameObject[] torches = { Make("Torch1"), Make("Torch2"), Make("Torch3"), Make("Torch4") };
        GameObject[] guardians = { Make("Guardian1"), Make("Guardian2"), Make("Guardian3") };
        GameObject bossKey = Make("BossKey");
        foreach (GameObject obj in new[] { guardians[0], guardians[1], guardians[2], bossKey })
        {
            obj.SetActive(false);
        }
        GameObject level = Make("Level");
        level.AddComponent<BossLevelConfig>().SetField("bossKey", bossKey)
            .SetField("enemyHealth", guardians[0]).SetField("enemyHealth_2", guardians[1]).SetField("enemyHealth_3", guardians[2])
            .SetField("torch_1", torches[0]).SetField("torch_2", torches[1]).SetField("torch_3", torches[2]).SetField("torch_4", torches[3]);

        // Three of four torches out is not enough to show the guardians.
        for (int i = 0; i < 3; i++)
        {
            torches[i].SetActive(false);
        }
        Frame("FixedUpdate", level);
        Assert.DoesNotContain(guardians, guardian => guardian.activeSelf);

        // Guardian 0 is destroyed before the last torch goes out; it stays hidden while the other
        // two are shown.
        Object.Destroy(guardians[0]);
        torches[3].SetActive(false);
        Frame("FixedUpdate", level);
        Assert.Equal(new[] { false, true, true }, System.Array.ConvertAll(guardians, guardian => guardian.activeSelf));
        Assert.False(bossKey.activeSelf);

        // The key shows only once all three guardians are destroyed.
        Object.Destroy(guardians[1]);
        Frame("FixedUpdate", level);
        Assert.False(bossKey.activeSelf);
        Object.Destroy(guardians[2]);
        Frame("FixedUpdate", level);
        Assert.True(bossKey.activeSelf);
    }
}
