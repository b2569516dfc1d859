/*
 * Tests InvectorTriggerEffect zones: radius-2 trigger spheres with a MeshRenderer, placed along
 * the z axis. Walk teleports the add-on player to a z and steps frames, so entering and leaving a
 * zone is a position change followed by a frame. Each test steps once before setting meters, then
 * checks the climate flags and damage, the fire and bed effects, the tag and add-on filter, and
 * food or drink items. Food and drink are charged from the GameManager's money: they work only
 * when the player can pay, and afterwards they hide and respawn or are destroyed.
 */
using System;
using UnityEngine;
using Xunit;

public class TriggerEffectTests : SceneTest
{
    static InvectorTriggerEffect Zone(float z, Action<InvectorTriggerEffect> setUp)
    {
        var g = Make("Zone", new Vector3(0, 0, z));
        Sphere(g, 2f);
        // The MeshRenderer lets the food tests see the item hidden and shown again.
        g.AddComponent<MeshRenderer>();
        var zone = g.AddComponent<InvectorTriggerEffect>();
        setUp(zone);
        g.SetActive(true);
        return zone;
    }

    static void Walk(InvectorAddOn addOn, float z, int frames = 1)
    {
        addOn.transform.position = new Vector3(0, 0, z);
        Step(frames);
    }

    [Fact]
    public void Zone_SetsItsFlagsAndChargesClimateDamageOnEntryAndClearsThemOnExit()
    {
        var addOn = AddOnPlayer();
        var h = addOn.HungerThirstElements;
        // One zone sets all three climate flags at once. With body temperature 50, threshold 5 and
        // modifier 8, one frame inside is expected to leave health at 98.
        Zone(10, z => (z.IsPlaceCold, z.IsPlaceHot, z.IsPlaceNoBreath, z.ClimateThreshold, z.HealthModifier) = (true, true, true, 5, 8));
        Step();
        h.CurrentBodyTemp = 50;
        Walk(addOn, 10);
        Assert.Equal((true, true, true), (h.isGettingCold, h.isGettingHot, h.isHoldingBreath));
        Assert.Equal(98f, addOn.InvectorBridge.myController.currentHealth);
        // Leaving the zone must clear all three flags together.
        Walk(addOn, 0);
        Assert.Equal((false, false, false), (h.isGettingCold, h.isGettingHot, h.isHoldingBreath));
    }

    [Fact]
    public void Fire_KeepsColdOffUntilLeft_Bed_ResetsTheMetersTemperatureHealthAndStamina()
    {
        var addOn = AddOnPlayer();
        var h = addOn.HungerThirstElements;
        // At z = 10 and z = 20, with radius 2 each, the fire and bed zones cannot overlap, so each
        // effect is tested alone.
        Zone(10, z => z.IsNearFire = true);
        Zone(20, z => z.IsPlaceRest = true);
        Step();
        h.isGettingCold = true;
        // Cold set before reaching the fire is expected to be cleared while the player stands in
        // it, and to come back as soon as the player leaves.
        Walk(addOn, 10, 2);
        Assert.False(h.isGettingCold);
        Walk(addOn, 0);
        Assert.True(h.isGettingCold);
        (h.CurrentHunger, h.CurrentThirst, h.CurrentRest, h.CurrentBreath, h.CurrentBodyTemp) = (40, 40, 40, 40, 60);
        h.isHoldingBreath = h.isGettingHot = true;
        var controller = addOn.InvectorBridge.myController;
        (controller.currentHealth, controller.currentStamina) = (40, 50);
        // Two frames on the bed are expected to set health to 100 and stamina to 200, zero every
        // meter, put body temperature at 98.5 and clear all three flags.
        Walk(addOn, 20, 2);
        Assert.Equal((100f, 200f), (controller.currentHealth, controller.currentStamina));
        Assert.Equal((0f, 0f, 0f, 0f, 98.5f), (h.CurrentHunger, h.CurrentThirst, h.CurrentRest, h.CurrentBreath, h.CurrentBodyTemp));
        Assert.Equal((false, false, false), (h.isGettingCold, h.isGettingHot, h.isHoldingBreath));
    }

    [Fact]
    public void Zone_CountsOnlyAPlayerTaggedColliderWithTheAddOn()
    {
        var addOn = AddOnPlayer();
        // Neither collider should count: the add-on player now carries the Enemy tag, and the
        // Player-tagged object has no add-on.
        addOn.gameObject.tag = "Enemy";
        var bare = Make("Player", new Vector3(0, 0, 10));
        bare.tag = "Player";
        Sphere(bare, 0.5f, false);
        bare.SetActive(true);
        Zone(10, z => z.IsPlaceCold = true);
        Walk(addOn, 10, 2);
        Assert.False(addOn.HungerThirstElements.isGettingCold);
    }

    [Fact]
    public void PaidFood_LowersHungerPlaysItsSoundHidesAndComesBackAfterRespawnTime()
    {
        var manager = Manager(25);
        var addOn = AddOnPlayer();
        var sound = Clip("eat");
        // By the numbers here, food costs 10: money goes from 25 to 15 while hunger drops by the
        // bonus of 20, from 50 to 30. AudioSource.played records each clip played, and only the
        // eat sound is expected.
        var food = Zone(10, z => (z.IsThisFood, z.ItemBonusValue, z.foodEatSound, z.respawn, z.respawnTime) = (true, 20, sound, true, 1));
        Step();
        addOn.HungerThirstElements.CurrentHunger = 50;
        Walk(addOn, 10);
        Assert.Equal((30f, 15), (addOn.HungerThirstElements.CurrentHunger, manager.money));
        Assert.Equal(new[] { sound }, AudioSource.played);
        Assert.Equal((false, false), (food.GetComponent<MeshRenderer>().enabled, food.GetComponent<Collider>().enabled));
        // With respawnTime 1, the item is still hidden after 4 more frames (1.0 s) and is shown
        // again, with its collider, on the next frame.
        Step(4);
        Assert.False(food.GetComponent<MeshRenderer>().enabled);
        Step();
        Assert.Equal((true, true), (food.GetComponent<MeshRenderer>().enabled, food.GetComponent<Collider>().enabled));
    }

    [Fact]
    public void PaidDrink_LowersThirstAndIsDestroyedWithoutRespawn()
    {
        // A drink costs 5 here, so money goes from 5 to 0. Without respawn, the zone object is
        // destroyed instead of hidden.
        var manager = Manager(5);
        var addOn = AddOnPlayer();
        var drink = Zone(10, z => (z.IsThisDrink, z.ItemBonusValue) = (true, 20));
        Step();
        addOn.HungerThirstElements.CurrentThirst = 50;
        Walk(addOn, 10);
        Assert.Equal((30f, 0), (addOn.HungerThirstElements.CurrentThirst, manager.money));
        Assert.False(drink);
    }

    [Fact]
    public void UnpaidFoodAndDrink_StayAndChangeNothing()
    {
        // Four coins is less than either price, so neither item may change the meters, money or
        // visibility, or play a sound.
        var manager = Manager(4);
        var addOn = AddOnPlayer();
        var food = Zone(10, z => (z.IsThisFood, z.ItemBonusValue, z.respawn) = (true, 20, true));
        var drink = Zone(20, z => (z.IsThisDrink, z.ItemBonusValue) = (true, 20));
        Step();
        var h = addOn.HungerThirstElements;
        h.CurrentHunger = h.CurrentThirst = 50;
        Walk(addOn, 10);
        Walk(addOn, 20);
        Assert.Equal((50f, 50f, 4), (h.CurrentHunger, h.CurrentThirst, manager.money));
        Assert.True(food.GetComponent<MeshRenderer>().enabled && drink);
        Assert.Empty(AudioSource.played);
    }
}
