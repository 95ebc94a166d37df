/*
 * These tests check game rules outside the menu: the integer encryption round trip, spending
 * money, collider tag filtering stepped by FrameLoop frames, and picking a mob by a wave's worth.
 * Test parallelization is turned off because the tests share static state such as MoneySistem and
 * FrameLoop.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class RulesTests
{
    [Fact]
    public void EncryptionRoundTrips()
    {
        Assert.Equal(1234, Encryption.UnCryptInt(Encryption.CryptInt(1234)));
        Assert.Equal(305, Encryption.UnCryptInt(Encryption.CryptInt(305)));
        Assert.Equal("", Encryption.CryptInt(0));
        Assert.Equal(0, Encryption.UnCryptInt(""));
    }

    [Fact]
    public void BuyTakesMoneyOnlyWhenThereIsEnough()
    {
        MoneySistem.Money = 100;
        MoneySistem.nomoney = false;
        Assert.True(MoneySistem.Buy(60));
        Assert.Equal(40, MoneySistem.Money);
        // A failed purchase leaves Money unchanged and sets nomoney.
        Assert.False(MoneySistem.Buy(60));
        Assert.Equal(40, MoneySistem.Money);
        Assert.True(MoneySistem.nomoney);
        MoneySistem.Back(20);
        Assert.Equal(60, MoneySistem.Money);
    }

    /// <summary>
    /// Makes a tagged object with a sphere collider, where the trigger flag marks the one that
    /// holds the CollideCheck.
    /// </summary>
    static GameObject Body(string name, string tag, bool trigger)
    {
        var go = new GameObject(name);
        go.tag = tag;
        go.AddComponent<SphereCollider>().isTrigger = trigger;
        return go;
    }

    [Fact]
    public void CollideCheckFiltersTagsBothWaysAndDropsDestroyedObjects()
    {
        FrameLoop.Reset();
        var only = Body("Only", "Untagged", true).AddComponent<CollideCheck>();
        only.Tags = new[] { "mob" };
        GameObject mob = Body("Mob", "mob", false), rock = Body("Rock", "Untagged", false);
        FrameLoop.Frame();
        // Colliders are gathered only after a frame runs, and with Tags set only the "mob" object
        // is kept.
        Assert.Equal(1, only.Count);
        Assert.Equal(mob, only[0]);
        Object.Destroy(only.gameObject);
        var any = Body("Any", "Untagged", true).AddComponent<CollideCheck>();
        any.Tags = new[] { "mob" };
        // AnyTag reverses the filter, so the untagged rock is kept and the mob is not.
        any.AnyTag = true;
        FrameLoop.Frame();
        Assert.Equal(1, any.Count);
        Assert.Equal(rock, any[0]);
        Object.Destroy(rock);
        FrameLoop.Frame();
        // The rock destroyed in the frame before drops out of the list on the next frame.
        Assert.Equal(0, any.Count);
    }

    [Fact]
    public void MobIsPickedByTheWavesWorth()
    {
        var spawn = new GameObject("AutoSpawn").AddComponent<AutoSpawn>();
        Assert.Equal(0, spawn.MobOpredelitel(200));
        // A worth of 900 or 5500 may give either of two mobs, while 200 and 10000 each give only
        // one.
        Assert.InRange(spawn.MobOpredelitel(900), 1, 2);
        Assert.Equal(2, spawn.MobOpredelitel(1100));
        Assert.InRange(spawn.MobOpredelitel(5500), 7, 8);
        Assert.Equal(10, spawn.MobOpredelitel(10000));
    }
}
