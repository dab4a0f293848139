using UnityEngine;
using Xunit;

// The engine stand-in is one static world, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test builds its part of the scene as the example does and runs 0.1 s frames; t0 is a zombie's first frame.
public class GameTests
{
    /// <summary>
    /// One call of Run(10) is one second of game time.
    /// </summary>
    static void Run(int frames)
    {
        for (int i = 0; i < frames; i++) Engine.Frame(0.1f);
    }

    /// <summary>
    /// Two callbacks are added so the wiring test can check that every one is wired; Run(1) runs
    /// Start, which initialises the AnimatorManager.
    /// </summary>
    static Animator Player()
    {
        var player = new GameObject("Player");
        var animator = player.AddComponent<Animator>();
        animator.behaviours.Add(new AnimatorStateCallBack());
        animator.behaviours.Add(new AnimatorStateCallBack());
        player.AddComponent<AnimatorManager>();
        player.AddComponent<PlayerController>();
        Run(1);
        return animator;
    }

    /// <summary>
    /// The player sits at the origin, so a zombie on the z axis is distance units away and walks
    /// along -z; its Start runs on the next frame.
    /// </summary>
    static T Zombie<T>(float distance) where T : ZombieObs, new()
    {
        var zombie = new GameObject(typeof(T).Name);
        zombie.transform.position = new Vector3(0, 0, distance);
        zombie.AddComponent<Animator>();
        zombie.AddComponent<ZombieAnimator>();
        zombie.AddComponent<Rigidbody>();
        return zombie.AddComponent<T>();
    }

    static float Speed(ZombieObs zombie) => zombie.GetComponent<Rigidbody>().velocity.magnitude;

    static bool Flag(Component c, string name) => c.GetComponent<Animator>().GetBool(name);

    [Fact]
    public void WeaponPickupPlaysSoundSetsPosesAndTopsUpAmmo()
    {
        var animator = Player();
        var audio = new GameObject("AudioManger");
        var source = audio.AddComponent<AudioSource>();
        var getArm = new AudioClip { name = "GetArm" };
        audio.AddComponent<AudioManger>().clips = new[] { getArm };
        var prop = new GameObject("WeaponProp").AddComponent<WeaponProp>();
        prop.id = 7;
        // The asserts expect the pickup to raise 20 rounds to 130 but to leave 200 as it is.
        GameData.Instance.bulletCount = 20;

        prop.GetItem();
        Assert.True(source.clip == getArm && source.isPlaying);
        Assert.Equal(7, GameData.Instance.tryUseWeaponId);
        foreach (var key in new[] { "WalkState", "IdleState", "MoveAttackState", "StandAttackState", "BeAttackState" })
            Assert.Equal(4, animator.GetFloat(key));
        Assert.Equal(130, GameData.Instance.bulletCount);
        Assert.False(prop.gameObject.activeSelf);
        Assert.Contains(prop.transform, DropItemManage.Instance.pool);

        // Id 1 is expected to select pose set 0, as id 7 selected 4 above.
        prop.id = 1;
        GameData.Instance.bulletCount = 200;
        prop.GetItem();
        Assert.Equal(0, animator.GetFloat("WalkState"));
        Assert.Equal(200, GameData.Instance.bulletCount);
    }

    [Fact]
    public void PlayerAnimatorIsWiredAndDrivenBySetters()
    {
        var animator = Player();
        var manager = animator.GetComponent<AnimatorManager>();
        Assert.All(animator.GetBehaviours<AnimatorStateCallBack>(), b => Assert.Same(manager, b.animatorController));

        manager.IsWalking = true;
        manager.IsHoldFire = true;
        manager.Fire();
        Assert.True(animator.GetBool("IsWalking") && animator.GetBool("IsAttack") && animator.GetBool("FireTrigger"));
        // Setting IsDead, even to false, is expected to clear IsWalking and IsAttack.
        manager.IsDead = false;
        Assert.False(animator.GetBool("IsWalking") || animator.GetBool("IsAttack"));

        PlayerController.Instance.ChangeUseWeapon(2);
        // An unknown id must leave the poses that id 2 set, with StandAttackState at 1.
        PlayerController.Instance.ChangeUseWeapon(99);
        Assert.Equal(1, animator.GetFloat("StandAttackState"));
    }

    [Fact]
    public void BulletReturnsToThePoolOncePerShot()
    {
        var bullet = new GameObject("Bullet").AddComponent<Bullet>();
        var pool = BulletManager.Instance.pool;
        // Two shots, so the second Recycle is checked to be ignored again after the bullet is
        // fired anew.
        for (int shot = 0; shot < 2; shot++)
        {
            bullet.gameObject.SetActive(true);
            bullet.Fire(10, 50, false, 1);
            bullet.Recycle();
            bullet.Recycle();
            // Single with a value counts only that transform, so bullets pooled by other tests
            // don't matter.
            Assert.Single(pool, bullet.transform);
            Assert.False(bullet.gameObject.activeSelf);
            pool.Remove(bullet.transform); // as a spawner takes it for the next shot
        }
    }

    [Fact]
    public void LabelBouncesInHoldsAndLeavesBeforeItIsPooled()
    {
        var label = new GameObject("Label");
        var text = label.AddComponent<EasyFontTextMesh>();
        label.AddComponent<ShowLabel>().Show("+130");
        Assert.Equal("+130", text.text);
        Assert.Equal(-600, label.transform.position.x);

        // The bounce in ends at x 0 by 0.4 s, the label holds there to 1.2 s, is on its way out at
        // 1.5 s and reaches x 600 at 1.6 s, when it is pooled.
        Run(4);
        Assert.Equal(0, label.transform.position.x, 0.01);
        Run(8);
        Assert.Equal(0, label.transform.position.x, 0.01);
        Run(3);
        Assert.True(label.activeSelf && label.transform.position.x > 1);
        Run(1);
        Assert.Equal(600, label.transform.position.x, 0.01);
        Assert.False(label.activeSelf);
        Assert.Contains(label.transform, DropItemManage.Instance.pool);
    }

    [Fact]
    public void MinotaurChargesBeyondTenUnitsThenWaitsOutItsCooldown()
    {
        Player();
        var minotaur = Zombie<MinotaurObs>(40);
        var near = Zombie<MinotaurObs>(8);
        Run(1);
        Assert.True(Flag(minotaur, "SkillTrigger") && Flag(minotaur, "IsSkilling"));
        Assert.False(Flag(near, "IsSkilling"));
        // Expected course: stopped at t0 + 0.3, charging toward the player at 20 units per second
        // at t0 + 0.9, stopped and out of the skill at t0 + 1.5, walking at t0 + 1.9 and charging
        // again at t0 + 2.2.
        Run(3);
        Assert.Equal(0, Speed(minotaur));
        Run(6);
        Assert.Equal(new Vector3(0, 0, -20), minotaur.GetComponent<Rigidbody>().velocity);
        Run(6);
        Assert.False(Speed(minotaur) > 0 || Flag(minotaur, "IsSkilling"));
        Run(4);
        Assert.Equal(minotaur.moveSpeed, Speed(minotaur));
        Assert.False(Flag(minotaur, "IsSkilling"));
        Run(3);
        Assert.True(Flag(minotaur, "IsSkilling"));
        // The near one never charges and keeps walking at moveSpeed, to three decimal places.
        Assert.Equal(near.moveSpeed, Speed(near), 3);
    }

    [Fact]
    public void HitDuringTheChargeCancelsIt()
    {
        Player();
        var minotaur = Zombie<MinotaurObs>(20);
        Run(10);
        Assert.Equal(20, Speed(minotaur), 3);

        minotaur.GetItem();
        Assert.False(Speed(minotaur) > 0 || Flag(minotaur, "IsSkilling"));
        Assert.True(Flag(minotaur, "BeAttackTrigger"));
        Run(3); // t0 + 1.2, when a charge left running would stop it
        Assert.Equal(minotaur.moveSpeed, Speed(minotaur), 3);
    }

    [Fact]
    public void SpiderLeapsBeyondFifteenUnitsThenWalksOn()
    {
        Player();
        var spider = Zombie<SpiderObs>(20);
        var near = Zombie<SpiderObs>(10);
        // The far spider leaps toward the player at 10 units per second from t0, keeps that speed
        // at t0 + 0.5 and walks again by t0 + 1.1; the one 10 units off only walks.
        Run(1);
        Assert.True(Flag(spider, "MoveAttackTrigger"));
        Assert.Equal(new Vector3(0, 0, -10), spider.GetComponent<Rigidbody>().velocity);
        Run(5);
        Assert.Equal(10, Speed(spider), 3);
        Run(6);
        Assert.Equal(spider.moveSpeed, Speed(spider), 3);
        Assert.False(Flag(near, "MoveAttackTrigger"));
        Assert.Equal(near.moveSpeed, Speed(near), 3);
    }

    [Fact]
    public void LastHitKillsTheZombieAndADeadOneIgnoresHits()
    {
        Player();
        var spider = Zombie<SpiderObs>(5);
        // With hp 2 the first hit leaves 1 and plays the hit reaction; the second reaches 0,
        // zeroes the velocity and sets IsDead.
        spider.hp = 2;
        Run(1);

        spider.GetItem();
        Assert.True(Flag(spider, "BeAttackTrigger") && !Flag(spider, "IsDead"));
        spider.GetItem();
        Assert.True(Flag(spider, "IsDead"));
        Assert.False(Flag(spider, "IsWalk") || Flag(spider, "IsIdle") || Flag(spider, "BeAttackTrigger"));
        Assert.Equal(0, Speed(spider));

        // A dead zombie has isActive false, so GetItem returns at once and Update no longer moves
        // it.
        spider.GetItem();
        Assert.False(Flag(spider, "BeAttackTrigger"));
        var position = spider.transform.position;
        Run(3);
        Assert.Equal(position, spider.transform.position);
    }

    [Fact]
    public void BornTriggerClearsItselfAfterASecondOrWhenTheZombieWalks()
    {
        Player();
        var zombie = Zombie<SpiderObs>(5).GetComponent<ZombieAnimator>();
        Run(1);

        // BornTrigger is expected to stay set at 0.5 s and to be cleared by 1.1 s, or at once when
        // Walk is called.
        zombie.Born();
        Run(5);
        Assert.True(Flag(zombie, "BornTrigger"));
        Run(6);
        Assert.False(Flag(zombie, "BornTrigger"));

        zombie.Born();
        zombie.Walk();
        Assert.True(!Flag(zombie, "BornTrigger") && Flag(zombie, "IsWalk"));
    }
}
