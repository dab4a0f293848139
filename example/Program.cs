// Plays Unity's part: builds the scene in code, runs 3 seconds of 0.1 s frames and prints what the
// scripts did. Where the engine's collisions would, it calls GetItem itself.
using System;
using UnityEngine;

// Nothing gives the player a Rigidbody, so it stays at the origin and the zombies' distances are
// measured from (0, 0, 0).
var player = new GameObject("Player");
var playerAnimator = player.AddComponent<Animator>();
playerAnimator.behaviours.Add(new AnimatorStateCallBack());
player.AddComponent<AnimatorManager>();
player.AddComponent<PlayerController>();

var audio = new GameObject("AudioManger");
var audioSource = audio.AddComponent<AudioSource>();
// clips is indexed by SoundName, so this one clip fills slot 0, GetArm; AddComponent runs Awake,
// which sets AudioManger.Instance.
audio.AddComponent<AudioManger>().clips = new[] { new AudioClip { name = "GetArm" } };

// ZombieObs.Start fetches the ZombieAnimator and Rigidbody from its own object, so both must be
// added before the first frame.
T Zombie<T>(Vector3 position) where T : ZombieObs, new()
{
    var zombie = new GameObject(typeof(T).Name);
    zombie.transform.position = position;
    zombie.AddComponent<Animator>();
    zombie.AddComponent<ZombieAnimator>();
    zombie.AddComponent<Rigidbody>();
    return zombie.AddComponent<T>();
}
// Both start 20 units away, past the 10 and 15 units beyond which the tests expect the minotaur to
// charge and the spider to leap.
var minotaur = Zombie<MinotaurObs>(new Vector3(0, 0, 20));
var spider = Zombie<SpiderObs>(new Vector3(20, 0, 0));

var weaponProp = new GameObject("WeaponProp").AddComponent<WeaponProp>();
weaponProp.id = 7;
var bullet = new GameObject("Bullet").AddComponent<Bullet>();
var label = new GameObject("Label");
label.AddComponent<EasyFontTextMesh>();
var showLabel = label.AddComponent<ShowLabel>();

string Show(ZombieObs zombie)
{
    var animator = zombie.GetComponent<Animator>();
    string state = animator.GetBool("IsDead") ? "dead" : animator.GetBool("IsSkilling") ? "skill on" : "skill off";
    return $"{zombie.gameObject.name} hp {zombie.hp} at {zombie.transform.position} speed {zombie.GetComponent<Rigidbody>().velocity.magnitude:F0} {state}";
}

for (int frame = 1; frame <= 30; frame++)
{
    // Frame 1 runs first, so every Start, including PlayerController's call to
    // AnimatorManager.Init, has happened before the pickup.
    Engine.Frame(0.1f);
    if (frame == 1)
    {
        GameData.Instance.bulletCount = 40;
        weaponProp.GetItem();
        Console.WriteLine($"picked up weapon {GameData.Instance.tryUseWeaponId}: pose index {playerAnimator.GetFloat("WalkState")}, " +
                          $"ammo {GameData.Instance.bulletCount}, played {audioSource.clip.name}, prop pooled {!weaponProp.gameObject.activeSelf}");
        bullet.Fire(10, 50, false, 1);
        showLabel.Show("+130");
    }
    if (frame == 5)
    {
        bullet.Recycle();
        bullet.Recycle();
        Console.WriteLine($"bullet recycled twice: bullet pool holds {BulletManager.Instance.pool.Count}");
    }
    // With hp 3, the hits at frames 20, 21 and 22 leave 2, 1 and 0; the last one stops the spider
    // and sets IsDead.
    if (frame >= 20 && frame <= 22)
    {
        spider.GetItem();
        Console.WriteLine($"bullet hits {Show(spider)}");
    }
    string pooled = label.activeSelf ? "" : $", pooled {DropItemManage.Instance.pool.Contains(label.transform)}";
    Console.WriteLine($"t={Time.time:F1} {Show(minotaur)}; {Show(spider)}; label x {label.transform.position.x:F0}{pooled}");
}
