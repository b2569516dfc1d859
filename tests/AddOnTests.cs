/*
 * Drives an add-on player through frames and checks its level-ups, survival meters, critical
 * sounds, stamina, health and mana drains, body temperature, playtime counter and god mode. Each
 * test sets the player up in the AddOnPlayer callback, steps once, then changes values and steps
 * again before asserting. The expected numbers fit four default frames to the second: a drain of 2
 * a second shows as 2 over Step(4), and a modifier of 40 as 10 a frame.
 */
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AddOnTests : SceneTest
{
    /// <summary>
    /// 3000 points at level 1 give level 2 and a score of 0, and the overlay goes from alpha 0 to
    /// between 0.9 and 1 one frame after the level-up.
    /// </summary>
    [Fact]
    public void Score_RaisesTheLevelWithBonusesFreshMetersTextsSoundVfxAndOverlay()
    {
        var sound = Clip("levelUp");
        var vfx = Make("Sparks", default, Make("Prefabs"));
        var addOn = AddOnPlayer(a =>
        {
            a.PlayerLevel.LevelUpFeatures.VHealthMultiplier = 10;
            a.PlayerLevel.LevelUpFeatures.m_LevelUpSound = sound;
            a.PlayerLevel.LevelUpFeatures.LevelUpVFX = vfx;
            a.PlayerLevel.LevelUpUIElements.UI_MyLevelNumber = UI<Text>();
            a.PlayerLevel.LevelUpUIElements.UI_MyLevelUpSplashText = UI<Text>();
            a.PlayerLevel.LevelUpUIElements.levelUpScreenOverlay = UI<Image>();
            a.HungerThirstElements.UseHunger = true;
        });
        var ui = addOn.PlayerLevel.LevelUpUIElements;
        var h = addOn.HungerThirstElements;
        Step();
        Assert.Equal("Level: 1", ui.UI_MyLevelNumber.text);
        Assert.Equal(0f, ui.levelUpScreenOverlay.canvasRenderer.GetAlpha());
        // Hunger and body temperature are moved off their starting values so that the level-up's
        // reset of both can be seen.
        h.CurrentHunger = 60;
        h.CurrentBodyTemp = 60;
        addOn.AdjustScore(3000);
        Step();
        Assert.Equal((2, 0, 2), (addOn.Level, addOn.Score, addOn.PlayerLevel.PlayersLevel));
        Assert.Equal((120f, 130f), (addOn.InvectorBridge.myController.maxHealth, h.MaxHunger));
        // The meters start afresh: hunger from zero (plus this frame's rise), the body at normal.
        Assert.Equal(0.025f, h.CurrentHunger, 1e-4);
        Assert.Equal(h.NormalBodyTemp, h.CurrentBodyTemp);
        Assert.Equal(("Level: 2", "You've reached Level: 2"), (ui.UI_MyLevelNumber.text, ui.UI_MyLevelUpSplashText.text));
        Assert.Equal(new[] { sound }, AudioSource.played);
        Near(new Vector3(0.5f, 0.5f, 0.5f), Engine.objects.Find(g => g.name == "Sparks(Clone)").transform.position);
        Assert.InRange(ui.levelUpScreenOverlay.canvasRenderer.GetAlpha(), 0.9f, 1f);
    }

    /// <summary>
    /// 20000 points at level 1 give one level only, and the surplus is dropped, since the score
    /// reads 0 afterwards.
    /// </summary>
    [Fact]
    public void LevelTable_GrowsLinearlyPastItsEndAndStopsAtTheCap()
    {
        var addOn = AddOnPlayer(a => a.PlayerLevel.m_maximumLevel = 13);
        Step();
        addOn.Score = 20000;
        Step();
        Assert.Equal((2, 0), (addOn.Level, addOn.Score));
        // Past the table's 11 entries, level 12 needs (12 - 11 + 1) * 100000.
        addOn.Level = 12;
        // 199999 is one short of level 12's 200000, so the level holds until the last point
        // arrives.
        addOn.AdjustScore(199999);
        Step();
        Assert.Equal(12, addOn.Level);
        addOn.AdjustScore(1);
        Step();
        // Reaching 13 makes the next requirement (13 - 11 + 1) * 100000 = 300000.
        Assert.Equal((13, 300000f), (addOn.Level, addOn.PlayerLevel.current_xp_to_nxt_Level));
        // At the cap of 13, a million points and AdjustLevel(5) both leave the level at 13, and a
        // negative level is raised to 1.
        addOn.AdjustScore(1000000);
        Step();
        addOn.AdjustLevel(5);
        Assert.Equal(13, addOn.Level);
        addOn.Level = -3;
        Assert.Equal(1, addOn.Level);
    }

    [Fact]
    public void Meters_RisePerSecondAndShowInTheFills()
    {
        var addOn = AddOnPlayer(a =>
        {
            var e = a.HungerThirstElements;
            e.UseHunger = e.UseThirst = e.UseRest = e.UseBreath = e.isHoldingBreath = true;
            e.UI_HungerFillImage = UI<Image>();
            e.UI_ThirstFillImage = UI<Image>();
            e.UI_RestFillImage = UI<Image>();
            e.UI_BreathFillImage = UI<Image>();
            a.InvectorBridge.UI_HealthFillImage = UI<Image>();
            a.InvectorBridge.UI_StaminaFillImage = UI<Image>();
        });
        var h = addOn.HungerThirstElements;
        Step();
        (h.CurrentHunger, h.CurrentThirst, h.CurrentRest, h.CurrentBreath) = (50, 20, 10, 5);
        addOn.InvectorBridge.myController.currentHealth = 50;
        // Over four frames hunger rises 0.025 a frame, thirst 0.075, rest 0.0125 and held breath
        // 0.375, while health loses 1 a frame to half hunger.
        Step(4);
        Assert.Equal(new[] { 50.1f, 20.3f, 10.05f, 6.5f }, new[] { h.CurrentHunger, h.CurrentThirst, h.CurrentRest, h.CurrentBreath }, (a, b) => System.Math.Abs(a - b) < 1e-3);
        // Each meter's fill shows the value before this frame's rise; half hunger took 1 health a frame.
        var fills = new[] { h.UI_HungerFillImage, h.UI_ThirstFillImage, h.UI_RestFillImage, h.UI_BreathFillImage, addOn.InvectorBridge.UI_HealthFillImage, addOn.InvectorBridge.UI_StaminaFillImage };
        // Hunger 0.50075 is (50.1 - 0.025) / 100; breath 0.6125 is (6.5 - 0.375) / 10, so breath
        // fills at 10; health 0.46 is (50 - 4) / 100, and stamina stays full.
        Assert.Equal(new[] { 0.50075f, 0.20225f, 0.100375f, 0.6125f, 0.46f, 1f }, System.Array.ConvertAll(fills, f => f.fillAmount), (a, b) => System.Math.Abs(a - b) < 1e-4);
    }

    /// <summary>
    /// English clips play by default; each clip plays once even though the meter stays above the
    /// line for two frames.
    /// </summary>
    [Fact]
    public void CriticalSounds_PlayOncePerCrossingInTheChosenLanguageWithTheOverlay()
    {
        AudioClip hungerTr = Clip("hungerTR"), hungerEn = Clip("hungerEN"), thirstTr = Clip("thirstTR"), thirstEn = Clip("thirstEN");
        var addOn = AddOnPlayer(a =>
        {
            var e = a.HungerThirstElements;
            e.UseHunger = e.UseThirst = true;
            (e.HungerCriticalSound, e.HungerCriticalSound_En, e.ThirstCriticalSound, e.ThirstCriticalSound_En) = (hungerTr, hungerEn, thirstTr, thirstEn);
            e.UI_HungerScreenOverlay = UI<Image>();
            e.UI_HungerScreenOverlayTime = 0.1f;
        });
        var h = addOn.HungerThirstElements;
        Step();
        h.CurrentHunger = h.CurrentThirst = 95;
        Step(2);
        Assert.Equal(new[] { hungerEn, thirstEn }, AudioSource.played);
        Assert.Equal(1f, h.UI_HungerScreenOverlay.canvasRenderer.GetAlpha());
        // Dropping back to 50 hides the overlay again and lets both sounds play on the next
        // crossing, now in the Turkish clips.
        h.CurrentHunger = h.CurrentThirst = 50;
        LocalizationManager.CurrentLanguage = "TURKISH";
        Step();
        Assert.Equal(0f, h.UI_HungerScreenOverlay.canvasRenderer.GetAlpha());
        h.CurrentHunger = h.CurrentThirst = 95;
        Step();
        Assert.Equal(new[] { hungerEn, thirstEn, hungerTr, thirstTr }, AudioSource.played);
    }

    [Fact]
    public void FullMeters_DrainStaminaAndHealth_BreathRecovers_ManaFollowsCasting_DamageGetsASplash()
    {
        var splash = UI<Image>();
        var addOn = AddOnPlayer(a =>
        {
            a.HungerThirstElements.UseHunger = a.HungerThirstElements.UseThirst = a.HungerThirstElements.UseBreath = true;
            a.PlayerAttibutes.UseMana = true;
            a.InvectorBridge.DamageSplashScreens = new[] { splash };
        });
        var h = addOn.HungerThirstElements;
        var mana = addOn.PlayerAttibutes;
        var controller = addOn.InvectorBridge.myController;
        Step();
        (h.CurrentHunger, h.CurrentThirst, h.CurrentBreath, mana.CurrentMana) = (100, 100, 5, 50);
        addOn.InvectorBridge.hudController.damaged = true;
        Step(4);
        Assert.Equal((100f, 100f, 0f), (h.CurrentHunger, h.CurrentThirst, h.CurrentBreath));
        // Full hunger and thirst together take 65 stamina over the second.
        Assert.Equal(200f - 65f, controller.currentStamina, 1e-3);
        // Full thirst drains 2 health a second, and hunger past half takes 1 a frame.
        Assert.Equal(100f - 2f - 4f, controller.currentHealth, 1e-3);
        // Without casting, mana rises 5 in the second; with casting it falls from 55 to 30, 25 in
        // a second.
        Assert.Equal(55f, mana.CurrentMana, 1e-3);
        // The damaged flag puts the only splash image given into the HUD's damage image.
        Assert.Same(splash, addOn.InvectorBridge.hudController.damageImage);
        mana.IsSpellCasting = true;
        Step(4);
        Assert.Equal(30f, mana.CurrentMana, 1e-3);
    }

    [Fact]
    public void Cold_CoolsTheBodySwitchesFrostOnThenWarmsBackAndSwitchesItOff()
    {
        var frost = FrostCamera();
        var sound = Clip("frozen");
        var addOn = AddOnPlayer(a =>
        {
            var e = a.HungerThirstElements;
            (e.UseBodyTemp, e.BodyTempModifier, e.FrozenCriticalSound, e.UI_FrozenScreenOverlay) = (true, 40, sound, UI<Image>());
        });
        var h = addOn.HungerThirstElements;
        Step();
        h.isGettingCold = true;
        Step(2);
        // A modifier of 40 cools 10 a frame from the normal 98.5: 78.5 after two frames and 18.5
        // after six more, with frost on as soon as cooling starts.
        Assert.Equal((78.5f, true), (h.CurrentBodyTemp, frost.startfrosting));
        Step(6);
        Assert.Equal((18.5f, 0.38f), (h.CurrentBodyTemp, frost.MaxFrostAllowed));
        Assert.Equal(new[] { sound }, AudioSource.played);
        Assert.True(h.UI_FrozenScreenOverlay.canvasRenderer.GetAlpha() > 0);
        h.isGettingCold = false;
        Step(8);
        // Eight frames win back the 80 lost and stop at 98.5; MaxFrostAllowed is 0.38 while frozen
        // and 0.33 once warm.
        Assert.Equal((98.5f, false, 0.33f), (h.CurrentBodyTemp, frost.startfrosting, frost.MaxFrostAllowed));
    }

    [Fact]
    public void Heat_RaisesTheBodyWithItsOverlayAndOneSoundThenCoolsToNormal()
    {
        FrostCamera();
        var sound = Clip("heated");
        var addOn = AddOnPlayer(a =>
        {
            var e = a.HungerThirstElements;
            (e.UseBodyTemp, e.BodyTempModifier, e.HeatedCriticalSound, e.UI_HeatedScreenOverlay) = (true, 40, sound, UI<Image>());
        });
        var h = addOn.HungerThirstElements;
        Step();
        h.isGettingHot = true;
        Step(10);
        // Heating rises 10 a frame, 98.5 + 100 = 198.5 after ten frames with one sound only, and
        // ten more frames bring it back to normal.
        Assert.Equal(198.5f, h.CurrentBodyTemp);
        Assert.Equal(new[] { sound }, AudioSource.played);
        Assert.True(h.UI_HeatedScreenOverlay.canvasRenderer.GetAlpha() > 0);
        h.isGettingHot = false;
        Step(10);
        Assert.Equal(98.5f, h.CurrentBodyTemp);
    }

    [Fact]
    public void Playtime_CountsSecondsIntoDaysHoursMinutesAndSecondsOnTheText()
    {
        var text = UI<Text>();
        var addOn = AddOnPlayer(a => (a.Extra.Playtime.EnablePlaytime, a.Extra.Playtime.PlaytimeUIText) = (true, text));
        var time = addOn.Extra.Playtime;
        Step();
        // 90060 is 86400 + 3600 + 60, one day, one hour and one minute; five frames add 1.25
        // seconds, giving 1 in seconds.
        time.playtime = 90060;
        Step(5);
        Assert.Equal((1, 1, 1, 1), (time.days, time.hours, time.minutes, time.seconds));
        Assert.Equal("You've stayed alive : 1: Days 1: Hours 1: minutes 1: seconds ", text.text);
    }

    [Fact]
    public void GodMode_SavesHealthAndStaminaAndRestoresThemWhenTurnedOff()
    {
        var addOn = AddOnPlayer();
        var controller = addOn.InvectorBridge.myController;
        Step();
        controller.currentHealth = 80;
        addOn.Extra.Cheatcodes.GodMode = true;
        Step(2);
        Assert.Equal((99999f, 99999f, 99999f, 99999f), (controller.currentHealth, controller.maxHealth, controller.currentStamina, controller.maxStamina));
        // Damage taken in god mode is not kept: turning it off brings back the 80 health, 100
        // maximum and 200 stamina held before.
        controller.currentHealth -= 500;
        Step();
        addOn.Extra.Cheatcodes.GodMode = false;
        Step();
        Assert.Equal((80f, 100f, 200f, 200f), (controller.currentHealth, controller.maxHealth, controller.currentStamina, controller.maxStamina));
    }
}
