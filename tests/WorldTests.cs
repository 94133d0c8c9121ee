/*
 * Covers the world's interactive objects: key pickup, a locked gate, a lever gate, a proximity
 * gate, a torch, ambient sounds, a chest and the knife that ends the game. Most interactions need
 * the player in range, given as OnTriggerEnter2D or OnCollisionStay2D with a collider on an object
 * tagged Player, and then a Z press from ReleaseZ. Held keys live in one KeyListSO per test. The
 * key pickup adds to that list, and the gate and the knife check it for their required key.
 */
using UnityEngine;
using Xunit;

public class WorldTests : SceneTest
{
    private readonly KeyListSO keys = ScriptableObject.CreateInstance<KeyListSO>();
    private readonly GameObject player = Make("Player", null, "Player");
    private readonly Collider2D playerCollider;

    public WorldTests()
    {
        playerCollider = player.AddComponent<Collider2D>();
    }

    /// <summary>
    /// Holds Z for one Update and lets it go on the next, each through a separate Frame, so a
    /// component reacting to either the press or the release of Z gets its chance.
    /// </summary>
    private static void ReleaseZ(GameObject obj)
    {
        Input.Press(KeyCode.Z);
        Frame("Update", obj);
        Input.Release(KeyCode.Z);
        Frame("Update", obj);
    }

    /// <summary>
    /// Builds a Level_2_Key pickup that adds to the test's shared key list.
    /// </summary>
    private GameObject Key()
    {
        GameObject key = Make("Key");
        key.AddComponent<KeyBehavior>().SetField("keyName", KeyListSO.KeyName.Level_2_Key).SetField("list", keys);
        return key;
    }

    [Fact]
    public void KeyIsPickedUpOnceWithZInRangeAndHidden()
    {
        GameObject key = Key();
        // Z out of range adds nothing. In range, one Z hides the key, and a further Z does not add
        // it again, leaving exactly one entry.
        ReleaseZ(key);
        Assert.Empty(keys.keyList);

        key.SendMessage("OnTriggerEnter2D", playerCollider);
        ReleaseZ(key);
        Assert.False(key.activeSelf);
        ReleaseZ(key);
        Assert.Equal(new[] { KeyListSO.KeyName.Level_2_Key }, keys.keyList);
    }

    /// <summary>
    /// Builds a gate that requires Level_1_Key, with its animator and sound on the same object.
    /// Start runs before any contact.
    /// </summary>
    private (GameObject, Animator, AudioSource) LockedGate()
    {
        GameObject gate = Make("Gate");
        AudioSource sound = gate.AddComponent<AudioSource>();
        Animator animator = gate.AddComponent<Animator>();
        GateUnlocked lockedGate = gate.AddComponent<GateUnlocked>().SetField("requireKey", KeyListSO.KeyName.Level_1_Key).SetField("list", keys);
        (lockedGate.gateToCheck, lockedGate.gateAnimator) = (gate, animator);
        Frame("Start", gate);
        return (gate, animator, sound);
    }

    [Fact]
    public void LockedGateOpensWithZWhileTouchedHoldingTheKey()
    {
        // The required key comes second, after another key, so the test shows the gate finds it
        // anywhere in the list.
        keys.AddKey(KeyListSO.KeyName.Level_3_Key);
        keys.AddKey(KeyListSO.KeyName.Level_1_Key);
        (GameObject gate, Animator animator, AudioSource sound) = LockedGate();
        // Contact alone is not enough: an Update without Z leaves the gate shut. Only a Z press
        // while contact lasts opens it and starts its sound.
        gate.SendMessage("OnCollisionStay2D", new Collision2D(player));
        Frame("Update", gate);
        Assert.False(animator.GetBool("IsTrigger"));

        ReleaseZ(gate);
        Assert.True(animator.GetBool("IsTrigger"));
        Assert.True(sound.isPlaying);
    }

    [Fact]
    public void GateAndKnifeStayShutWithoutTheKeyOrAfterLeaving()
    {
        keys.AddKey(KeyListSO.KeyName.Level_2_Key);
        (GameObject gate, Animator animator, _) = LockedGate();
        gate.SendMessage("OnCollisionStay2D", new Collision2D(player));
        // Holding only the wrong key keeps the gate shut.
        ReleaseZ(gate);
        Assert.False(animator.GetBool("IsTrigger"));

        keys.AddKey(KeyListSO.KeyName.Level_1_Key);
        // Once the right key is added, leaving the collision before Z ends the contact, so the
        // gate still stays shut.
        gate.SendMessage("OnCollisionStay2D", new Collision2D(player));
        gate.SendMessage("OnCollisionExit2D", new Collision2D(player));
        ReleaseZ(gate);
        Assert.False(animator.GetBool("IsTrigger"));

        // The knife needs Level_3_Key, which this test never adds, so Z leaves scene 0 loaded.
        GameObject knife = Knife();
        ReleaseZ(knife);
        Assert.Equal(0, ActiveScene);
    }

    [Fact]
    public void LeverShowsItsHelpInRangeAndOpensTheGateOnZ()
    {
        GameObject help = Make("Help");
        // The help dialogue starts hidden; entering shows it and leaving hides it again.
        help.SetActive(false);
        Animator lever = Make("Lever").AddComponent<Animator>();
        GameObject gate = Make("Gate");
        AudioSource sound = gate.AddComponent<AudioSource>();
        Animator gateAnimator = gate.AddComponent<Animator>();
        GameObject trigger = Make("LeverTrigger");
        trigger.AddComponent<GateLevelTrigger>().SetField("gateLevelAnimator", lever).SetField("gate", gate)
            .SetField("gateAnimator", gateAnimator).SetField("HelpDialogue", help);
        Frame("Start", trigger);

        // Z before the player enters has no effect. After entering, Z sets IsTrigger on both the
        // lever's and the gate's animators and plays the gate's sound.
        ReleaseZ(trigger);
        Assert.False(gateAnimator.GetBool("IsTrigger"));
        trigger.SendMessage("OnTriggerEnter2D", playerCollider);
        Assert.True(help.activeSelf);
        ReleaseZ(trigger);
        Assert.Equal((true, true, true), (lever.GetBool("IsTrigger"), gateAnimator.GetBool("IsTrigger"), sound.isPlaying));
        trigger.SendMessage("OnTriggerExit2D", playerCollider);
        Assert.False(help.activeSelf);
    }

    [Fact]
    public void ProximityGateIsOpenWhileThePlayerStandsInIt()
    {
        GameObject gate = Make("Gate");
        AudioSource sound = gate.AddComponent<AudioSource>();
        GateTrigger trigger = gate.AddComponent<GateTrigger>();
        (trigger.gate, trigger.gateAnimator) = (gate, gate.AddComponent<Animator>());
        Frame("Start", gate);

        // No key press is involved: entering opens the gate and plays its sound, and exiting sets
        // IsTrigger back to false.
        gate.SendMessage("OnTriggerEnter2D", playerCollider);
        Assert.True(trigger.gateAnimator.GetBool("IsTrigger"));
        Assert.True(sound.isPlaying);
        gate.SendMessage("OnTriggerExit2D", playerCollider);
        Assert.False(trigger.gateAnimator.GetBool("IsTrigger"));
    }

    [Fact]
    public void TorchLightsOnZInRangeAndSwitchesItsTriggerOff()
    {
        GameObject torch = Make("Torch");
        Animator animator = torch.AddComponent<Animator>();
        // The trigger is a child of the torch, and IsBurn is read from the parent's Animator.
        // Lighting the torch also deactivates the trigger object itself.
        GameObject trigger = Make("TorchTrigger", torch);
        trigger.AddComponent<Collider2D>();
        GameObject help = Make("Help");
        trigger.AddComponent<TriggerTorch>().SetField("HelpDialogue", help);
        Frame("Start", trigger);

        // Z out of range leaves the torch unlit.
        ReleaseZ(trigger);
        Assert.False(animator.GetBool("IsBurn"));
        trigger.SendMessage("OnTriggerEnter2D", playerCollider);
        Assert.True(help.activeSelf);
        ReleaseZ(trigger);
        Assert.True(animator.GetBool("IsBurn"));
        Assert.False(trigger.activeSelf);
    }

    [Fact]
    public void TorchAndFountainSoundsPlayOnlyWhileThePlayerIsNear()
    {
        GameObject torch = Make("Torch");
        GameObject fountain = Make("Fountain");
        GameObject torchNear = Make("Near", torch);
        torchNear.AddComponent<TorchSoundTrigger>();
        GameObject fountainNear = Make("Near", fountain);
        fountainNear.AddComponent<FountainSoundTrigger>();
        // Both pairs run the same check. The AudioSource sits on the parent, added before Start,
        // and the near child's Update plays it after the player enters and stops it after the
        // player leaves.
        foreach ((GameObject source, GameObject near) in new[] { (torch, torchNear), (fountain, fountainNear) })
        {
            AudioSource sound = source.AddComponent<AudioSource>();
            Frame("Start", near);
            near.SendMessage("OnTriggerEnter2D", playerCollider);
            Frame("Update", near);
            Assert.True(sound.isPlaying);
            near.SendMessage("OnTriggerExit2D", playerCollider);
            Frame("Update", near);
            Assert.False(sound.isPlaying);
        }
    }

    [Fact]
    public void ChestOpensOnTheHitAfterUnlockTimesAndShowsTheItem()
    {
        GameObject chest = Make("Chest");
        AudioSource chestSound = chest.AddComponent<AudioSource>();
        GameObject item = Make("Item");
        AudioSource itemSound = item.AddComponent<AudioSource>();
        item.SetActive(false);
        UnlockChest unlock = chest.AddComponent<UnlockChest>();
        (unlock.chest, unlock.chestAnimator, unlock.itemInside, unlock.unlockTimes) = (chest, chest.AddComponent<Animator>(), item, 2);
        Frame("Start", chest);
        Collider2D attack = Collider("PlayerAttack");

        chest.SendMessage("OnTriggerEnter2D", playerCollider);
        chest.SendMessage("OnTriggerEnter2D", attack);
        chest.SendMessage("OnTriggerEnter2D", attack);
        Assert.Equal((0, false, false), (unlock.unlockTimes, unlock.chestAnimator.GetBool("IsOpen"), item.activeSelf));
        chest.SendMessage("OnTriggerEnter2D", attack);
        Assert.Equal((true, true, true, true), (unlock.chestAnimator.GetBool("IsOpen"), chestSound.isPlaying, item.activeSelf, itemSound.isPlaying));
    }

    /// <summary>
    /// Builds the knife that requires Level_3_Key and already places the player within its range.
    /// </summary>
    private GameObject Knife()
    {
        GameObject knife = Make("Knife");
        knife.AddComponent<EndGameKnife>().SetField("requireKey", KeyListSO.KeyName.Level_3_Key).SetField("list", keys);
        knife.SendMessage("OnTriggerEnter2D", playerCollider);
        return knife;
    }

    [Fact]
    public void KnifeEndsTheGameOnZWithTheKey()
    {
        // With the required key held, a Z press loads the end screen at index 13.
        keys.AddKey(KeyListSO.KeyName.Level_3_Key);
        GameObject knife = Knife();
        ReleaseZ(knife);
        Assert.Equal(13, ActiveScene);
    }
}
