/*
 * Links an Invector vThirdPersonController to a leveling and survival layer. Each frame, Update
 * runs CheckForLevelUp and copies the controller's health, stamina and recovery values into
 * InvectorStats. It then advances the hunger, thirst, rest, breath, body-temperature and mana
 * meters and pushes their ratios to optional UI fill images and overlays. The meters and XP data
 * live in nested serializable classes edited in the inspector and read and written in place here,
 * so other scripts drive the system by setting fields such as isHoldingBreath, isGettingCold or
 * IsSpellCasting, or by calling AdjustScore. Start must run first: it seeds the XP target, resets
 * the HUD and, when enabled, launches the Playtimer coroutine. Per-meter latch flags make each
 * critical sound play once per crossing of its threshold.
 */
using System;
using System.Collections;
using I2.Loc;
using Invector.CharacterController;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

/// <summary>
/// Needs InvectorBridge.myController assigned in the inspector; while it is null, Start and Update
/// return without touching any stat or UI element.
/// </summary>
public class InvectorAddOn : MonoBehaviour
{
    [Header("______ INVECTOR BRIDGE ___________________________")]
    public Vinvectorbridge InvectorBridge;

    [Header("______ INVECTOR STATS ___________________________")]
    [Tooltip("Invector Stats, these will be populated at runtime from invector 3rdperson component")]
    public VinvectorbridgeStats InvectorStats;

    [Tooltip("Player level system and features")]
    [Header("______ PLAYER LEVELING SYSTEM _____________________")]
    public PlayerLevelStats PlayerLevel;

    [Header("______ HUNGER/THIRST SYSTEM _____________________")]
    [Tooltip("Here you can enable/disable and set certain features of a generic hunger/thirst system")]
    public Hungerthirstsystem HungerThirstElements;

    [Header("______ ATTRIBUTE SYSTEM _____________________")]
    [Tooltip("Here you can enable/disable and set certain attributes of a generic character system")]
    public AttributePlayer PlayerAttibutes;

    [Header("______ EXTRA _____________________")]
    [Tooltip("Here you can enable/disable and set certain attributes of a generic character system")]
    public extras Extra;
    /// <summary>
    /// XP toward the next level, compared against the table by CheckForLevelUp and set to zero on
    /// each level-up, so any surplus beyond the target is discarded rather than carried over.
    /// </summary>
    [HideInInspector] public int m_XP = 0;
    [HideInInspector] public float alpha;
    /// <summary>
    /// Latches that keep a critical sound from replaying every frame: each is set when its sound
    /// plays and cleared only after its meter falls below a lower rearm point, so the trigger and
    /// rearm thresholds leave a gap between them.
    /// </summary>
    bool PlayHungerOnce = false;
    bool PlayThirstOnce = false;
    bool PlayRestOnce = false;
    bool PlayBodyTempHotOnce = false;
    bool PlayBodyTempColdOnce = false;
    bool PlayOutofBreathOnce = false;
    bool leveled = false;
    /// <summary>
    /// Also the lowest index into m_nextLevelScore, so entry 0 of that table is never used as a
    /// target while the level stays at or above this value.
    /// </summary>
    private const int MinimumLevel = 1;
    [HideInInspector] public int m_level = MinimumLevel;
    /// <summary>
    /// True while no real stats are saved; false while the god-mode values are in place and
    /// Extra.Cheatcodes holds the stats to restore.
    /// </summary>
    private bool DoOnce = true;

    /// <summary>
    /// Unclamped: any int, including a negative one, is stored as is, and the level check reacts
    /// only on the next Update.
    /// </summary>
    public int Score
    {
        get
        {
            return m_XP;
        }
        set
        {
            m_XP = value;
        }
    }

    public int Level
    {
        get
        {
            return m_level;
        }
        set
        {
            // With the default cap of 100, assigning 150 stores 100 and assigning 0 stores 1; like
            // AdjustLevel, this leaves the level text, PlayersLevel and the XP target untouched.
            m_level = Mathf.Clamp(value, MinimumLevel, PlayerLevel.m_maximumLevel);
        }
    }

    /// <summary>
    /// Called once per Update, so at most one level is gained per frame; because m_XP is zeroed on
    /// success, a grant large enough for several levels still yields only one.
    /// </summary>
    public virtual void CheckForLevelUp()
    {
        // At the cap, m_XP can keep growing through AdjustScore or Score, but it no longer has any
        // effect.
        if (m_level >= PlayerLevel.m_maximumLevel)
        {
            return;
        }
        int targetXP = 0;
        // Target for leaving the current level. With the default 11-entry table, level 5 reads
        // m_nextLevelScore[5] = 25000; level 11 is past the end and needs (11 - 11 + 1) * 100000 =
        // 100000; level 12 needs 200000.
        if (m_level >= PlayerLevel.m_nextLevelScore.Length)
        {
            targetXP = ((m_level - PlayerLevel.m_nextLevelScore.Length) + 1) * PlayerLevel.m_nextLevelScoreProgression;
        }
        else
        {
            targetXP = PlayerLevel.m_nextLevelScore[m_level];
        }
        if (m_XP >= targetXP)
        {
            m_XP = 0;
            m_level = Math.Min(m_level + 1, PlayerLevel.m_maximumLevel);

            // Adds the XP bar's value to the lifetime total before PlayerCurrentXP is zeroed
            // below; m_XP, the value the level test compares, is not part of that total.
            PlayerLevel.PlayerLifetimeXP += PlayerLevel.PlayerCurrentXP;

            // Bonuses scale with the new level: with VHealthMultiplier 10, reaching level 3 adds
            // 30.
            int newVhealth = m_level * PlayerLevel.LevelUpFeatures.VHealthMultiplier;
            float newVstamina = m_level * PlayerLevel.LevelUpFeatures.VStaminaMultiplier;

            float newHunger = m_level * HungerThirstElements.HungerMultiplier;
            float newThirst = m_level * HungerThirstElements.ThirstMultiplier;
            float newRest = m_level * HungerThirstElements.RestMultiplier;
            float newBreath = m_level * HungerThirstElements.BreathMutiplier;
            float newBodyTemp = m_level * HungerThirstElements.BodyTempMutiplier;
            int newmana = m_level * PlayerAttibutes.ManaMultiplier;

            // The bonus is added to the controller's current maximum, which is then overwritten
            // with the result further down, so gains compound: maxHealth 100 with multiplier 10
            // becomes 120 at level 2 and 150 at level 3, and health is refilled to that value.
            InvectorStats.Vcurrent_health = (InvectorBridge.myController.maxHealth + newVhealth);
            InvectorStats.Vcurrent_stamina = (InvectorBridge.myController.maxStamina + newVstamina);
            if (PlayerAttibutes.UseMana)
            {
                // Current is written before Max so both start from the old maximum: MaxMana 100
                // with ManaMultiplier 15 at level 2 gives 130 for both, a full pool.
                PlayerAttibutes.CurrentMana = (PlayerAttibutes.MaxMana + newmana);
                PlayerAttibutes.MaxMana = (PlayerAttibutes.MaxMana + newmana);
            }
            if (HungerThirstElements.UseHunger)
            {
                // Each enabled maximum grows the same compounding way; the Current values set in
                // these blocks are replaced by the resets after the XP bookkeeping, so the raised
                // maxima are what the blocks leave behind.
                HungerThirstElements.CurrentHunger = (HungerThirstElements.MaxHunger + newHunger);
                HungerThirstElements.MaxHunger = (HungerThirstElements.MaxHunger + newHunger);
            }
            if (HungerThirstElements.UseThirst)
            {
                HungerThirstElements.CurrentThirst = (HungerThirstElements.MaxThirst + newThirst);
                HungerThirstElements.MaxThirst = (HungerThirstElements.MaxThirst + newThirst);
            }
            if (HungerThirstElements.UseRest)
            {
                HungerThirstElements.CurrentRest = (HungerThirstElements.MaxRest + newRest);
                HungerThirstElements.MaxRest = (HungerThirstElements.MaxRest + newRest);
            }
            if (HungerThirstElements.UseBreath)
            {
                HungerThirstElements.CurrentBreath = (HungerThirstElements.MaxBreath + newBreath);
                HungerThirstElements.MaxBreath = (HungerThirstElements.MaxBreath + newBreath);
            }
            if (HungerThirstElements.UseBodyTemp)
            {
                HungerThirstElements.CurrentBodyTemp = (HungerThirstElements.MaxBodyTemp + newBodyTemp);
                HungerThirstElements.MaxBodyTemp = (HungerThirstElements.MaxBodyTemp + newBodyTemp);
            }

            // Current is set before max and both take the same number, so the character ends the
            // level-up at full health and stamina.
            InvectorBridge.myController.currentHealth = InvectorStats.Vcurrent_health;
            InvectorBridge.myController.currentStamina = InvectorStats.Vcurrent_stamina;
            InvectorBridge.myController.maxHealth = InvectorStats.Vcurrent_health;
            InvectorBridge.myController.maxStamina = InvectorStats.Vcurrent_stamina;

            PlayerLevel.PlayersLevel = m_level;
            // Same rule as the target at the top of the method, now evaluated for the new level;
            // it becomes the divisor of the XP bar ratio in Update.
            if (m_level >= PlayerLevel.m_nextLevelScore.Length)
            {
                PlayerLevel.current_xp_to_nxt_Level = ((m_level - PlayerLevel.m_nextLevelScore.Length) + 1) * PlayerLevel.m_nextLevelScoreProgression;
            }
            else
            {
                PlayerLevel.current_xp_to_nxt_Level = PlayerLevel.m_nextLevelScore[m_level];
            }

            // Empties the XP bar on the next frame.
            PlayerLevel.PlayerCurrentXP = 0f;

            // Because these meters count up, zero means fully fed, watered, rested and breathing,
            // and body temperature returns to normal; on the next Update each enabled meter sits
            // below its rearm point, so its latch is cleared again.
            HungerThirstElements.CurrentHunger = 0f;
            HungerThirstElements.CurrentThirst = 0f;
            HungerThirstElements.CurrentRest = 0f;
            HungerThirstElements.CurrentBreath = 0f;
            HungerThirstElements.CurrentBodyTemp = HungerThirstElements.NormalBodyTemp;

            if (PlayerLevel.LevelUpFeatures.m_LevelUpSound != null)
            {
                // PlayNextLevelSound spawns a temporary audio object, so the sound keeps playing
                // even if the VFX or UI below is missing.
                PlayNextLevelSound(PlayerLevel.LevelUpFeatures.m_LevelUpSound);
            }

            if (PlayerLevel.LevelUpFeatures.LevelUpVFX != null)
            {
                // Spawned at this object's world position plus the offset, with no rotation and no
                // parent; this code keeps no reference to it and never destroys it.
                Instantiate(PlayerLevel.LevelUpFeatures.LevelUpVFX, transform.position + PlayerLevel.LevelUpFeatures.LevelUpVFXOffset, Quaternion.identity);
            }

            if (PlayerLevel.LevelUpUIElements.levelUpScreenOverlay != null)
            {
                // Snaps the overlay to full opacity, then asks for a fade to zero over
                // levelUpScreenOverlayTime seconds; the false argument makes the fade follow
                // scaled time.
                PlayerLevel.LevelUpUIElements.levelUpScreenOverlay.CrossFadeAlpha(1, 0.001f, false);
                PlayerLevel.LevelUpUIElements.levelUpScreenOverlay.CrossFadeAlpha(0, PlayerLevel.LevelUpUIElements.levelUpScreenOverlayTime, false);
            }

            if (PlayerLevel.LevelUpUIElements.UI_MyLevelUpSplashText != null)
            {
                PlayerLevel.LevelUpUIElements.UI_MyLevelUpSplashText.CrossFadeAlpha(1, 0.01f, false);
                PlayerLevel.LevelUpUIElements.UI_MyLevelUpSplashText.text = "You've reached Level: " + Level;
                PlayerLevel.LevelUpUIElements.UI_MyLevelUpSplashText.CrossFadeAlpha(0, PlayerLevel.LevelUpUIElements.SplashTexttime, false);
            }
            if (PlayerLevel.LevelUpUIElements.UI_MyLevelNumber != null)
            {
                PlayerLevel.LevelUpUIElements.UI_MyLevelNumber.text = "Level: " + Level;
            }

            leveled = true;
        }
    }

    /// <summary>
    /// Seeds the mirror, the XP target and the HUD once. It indexes m_nextLevelScore directly with
    /// m_level, so unlike CheckForLevelUp it has no fallback for a starting level at or past the
    /// end of the table.
    /// </summary>
    void Start()
    {
        if (InvectorBridge.myController != null)
        {
            if (Extra.Playtime.EnablePlaytime)
            {
                // Started by name, so StopCoroutine with the same string can end it; counting
                // resumes from the serialized playtime value, not from zero.
                StartCoroutine("Playtimer");
            }

            InvectorStats.Vcurrent_health = InvectorBridge.myController.currentHealth;
            InvectorStats.Vcurrent_stamina = InvectorBridge.myController.currentStamina;
            InvectorStats.VMaxhealth = InvectorBridge.myController.maxHealth;
            InvectorStats.VMaxstamina = InvectorBridge.myController.maxStamina;
            PlayerLevel.current_xp_to_nxt_Level = PlayerLevel.m_nextLevelScore[m_level];
            PlayerLevel.PlayersLevel = m_level;
            // The inspector value of CurrentBodyTemp is discarded, so every session starts at
            // NormalBodyTemp.
            HungerThirstElements.CurrentBodyTemp = HungerThirstElements.NormalBodyTemp;
            // Mana starts full. The other meters keep their inspector values, although their bars
            // are drawn empty until the first Update recomputes them.
            if (PlayerAttibutes.UseMana)
                PlayerAttibutes.CurrentMana = PlayerAttibutes.MaxMana;

            if (PlayerLevel.LevelUpUIElements.UI_MyLevelNumber != null)
            {
                PlayerLevel.LevelUpUIElements.UI_MyLevelNumber.text = "Level: " + Level;
            }
            if (PlayerLevel.LevelUpUIElements.UI_XPFillImage != null)
            {
                PlayerLevel.LevelUpUIElements.UI_XPFillImage.fillAmount = 0;
            }
            if (HungerThirstElements.UI_HungerFillImage != null)
            {
                HungerThirstElements.UI_HungerFillImage.fillAmount = 0;
            }

            if (HungerThirstElements.UI_ThirstFillImage != null)
            {
                HungerThirstElements.UI_ThirstFillImage.fillAmount = 0;
            }

            if (HungerThirstElements.UI_RestFillImage != null)
            {
                HungerThirstElements.UI_RestFillImage.fillAmount = 0;
            }

            if (HungerThirstElements.UI_BreathFillImage != null)
            {
                HungerThirstElements.UI_BreathFillImage.fillAmount = 0;
            }
            if (HungerThirstElements.UI_BodyTempFillImage != null)
            {
                // Body temperature is drawn as a share of MaxBodyTemp, so with the defaults the
                // bar starts about half full, 98.5 / 200.5 ≈ 0.49.
                HungerThirstElements.UI_BodyTempFillImage.fillAmount = HungerThirstElements.NormalBodyTemp / HungerThirstElements.MaxBodyTemp;
            }
            if (PlayerLevel.LevelUpUIElements.UI_MyLevelUpSplashText != null)
            {
                PlayerLevel.LevelUpUIElements.UI_MyLevelUpSplashText.text = string.Empty;
            }
            if (PlayerLevel.LevelUpUIElements.UI_XPGainedSplashText != null)
            {
                PlayerLevel.LevelUpUIElements.UI_XPGainedSplashText.text = string.Empty;
            }


            // Alpha 0 over zero seconds hides each overlay at once, so it appears only when a
            // later threshold fades it in; the Image components themselves stay enabled.
            if (HungerThirstElements.UI_FrozenScreenOverlay != null) HungerThirstElements.UI_FrozenScreenOverlay.CrossFadeAlpha(0, 0, false);
            if (HungerThirstElements.UI_HeatedScreenOverlay != null) HungerThirstElements.UI_HeatedScreenOverlay.CrossFadeAlpha(0, 0, false);
            if (HungerThirstElements.UI_OutOfBreathOverlay != null) HungerThirstElements.UI_OutOfBreathOverlay.CrossFadeAlpha(0, 0, false);
            if (PlayerLevel.LevelUpUIElements.levelUpScreenOverlay != null) PlayerLevel.LevelUpUIElements.levelUpScreenOverlay.CrossFadeAlpha(0, 0, false);
            if (HungerThirstElements.UI_HungerScreenOverlay != null) HungerThirstElements.UI_HungerScreenOverlay.CrossFadeAlpha(0, 0, false);
            if (HungerThirstElements.UI_ThirstScreenOverlay != null) HungerThirstElements.UI_ThirstScreenOverlay.CrossFadeAlpha(0, 0, false);
            if (HungerThirstElements.UI_RestScreenOverlay != null) HungerThirstElements.UI_RestScreenOverlay.CrossFadeAlpha(0, 0, false);
        }
    }

    /// <summary>
    /// Step order matters here. CheckForLevelUp runs before the mirror refresh, so the copied stats
    /// already include a level-up from this frame. The god-mode block runs last, so it sees health
    /// after this frame's hunger and thirst damage.
    /// </summary>
    void Update()
    {

        if (InvectorBridge.myController != null)
        {
            CheckForLevelUp();

            InvectorStats.Vcurrent_health = InvectorBridge.myController.currentHealth;
            InvectorStats.Vcurrent_stamina = InvectorBridge.myController.currentStamina;
            InvectorStats.VMaxhealth = InvectorBridge.myController.maxHealth;
            InvectorStats.VMaxstamina = InvectorBridge.myController.maxStamina;

            // Recovery values flow one way only, from controller to mirror; nothing here writes
            // them back.
            InvectorStats.RecoveryStats.VhealthRecovery = InvectorBridge.myController.healthRecovery;
            InvectorStats.RecoveryStats.VhealthRecoveryDelay = InvectorBridge.myController.healthRecoveryDelay;
            InvectorStats.RecoveryStats.VstaminaRecovery = InvectorBridge.myController.staminaRecovery;

            // From half hunger, the controller's health drops by 1 each frame.
            if (HungerThirstElements.CurrentHunger >= (HungerThirstElements.MaxHunger / 2))
            {
                InvectorBridge.myController.currentHealth -= 1;
            }

            // While the HUD reports damage, a new random splash is chosen every frame. An empty
            // array leaves the HUD's own damage image in place.
            if (InvectorBridge.hudController.damaged && InvectorBridge.DamageSplashScreens.Length > 0)
            {
                InvectorBridge.hudController.damageImage = InvectorBridge.DamageSplashScreens[Random.Range(0, InvectorBridge.DamageSplashScreens.Length)];
            }

            // Fill ratio for the bar; a zero maximum would make the division non-finite.
            float healthPercentage = InvectorBridge.myController.currentHealth / InvectorBridge.myController.maxHealth;

            if (InvectorBridge.UI_HealthFillImage != null)
            {
                InvectorBridge.UI_HealthFillImage.fillAmount = healthPercentage;
            }

            float staminaPercentage = InvectorBridge.myController.currentStamina / InvectorBridge.myController.maxStamina;
            if (InvectorBridge.UI_StaminaFillImage != null)
            {
                InvectorBridge.UI_StaminaFillImage.fillAmount = staminaPercentage;
            }

            if (Extra.Playtime.EnablePlaytime && Extra.Playtime.PlaytimeUIText != null)
            {
                // Rebuilt every frame from fields that Playtimer changes only once per second;
                // GetComponent fetches the Text component on the assigned Text's own object.
                Extra.Playtime.PlaytimeUIText.gameObject.GetComponent<Text>().text = "You've stayed alive : " +
                                                                                     Extra.Playtime.days + ": Days " +
                                                                                    Extra.Playtime.hours +
                                                                                   ": Hours " +
                                                                                    Extra.Playtime.minutes +
                                                                                    ": minutes " +
                                                                                    Extra.Playtime.seconds +
                                                                                    ": seconds ";
            }


            // The bar shows PlayerCurrentXP, while the level-up test in CheckForLevelUp compares
            // m_XP, so the two advance separately.
            float xpPercentage = PlayerLevel.PlayerCurrentXP / PlayerLevel.current_xp_to_nxt_Level;
            if (PlayerLevel.LevelUpUIElements.UI_XPFillImage != null)
            {
                PlayerLevel.LevelUpUIElements.UI_XPFillImage.fillAmount = xpPercentage;
            }

            if (PlayerAttibutes.UseMana)
            {
                float manaPercentage = PlayerAttibutes.CurrentMana / PlayerAttibutes.MaxMana;
                if (PlayerAttibutes.UI_ManaFillImage != null)
                {
                    PlayerAttibutes.UI_ManaFillImage.fillAmount = manaPercentage;
                }

                if (PlayerAttibutes.CurrentMana < PlayerAttibutes.MaxMana && !PlayerAttibutes.IsSpellCasting)
                {
                    // Regeneration has no clamp, so the last step can push mana slightly past
                    // MaxMana. With ManaRegenModifier 5, an empty 100-point pool refills in 20
                    // seconds.
                    PlayerAttibutes.CurrentMana += Time.deltaTime * (PlayerAttibutes.ManaRegenModifier);
                }
                if ((PlayerAttibutes.CurrentMana) > 0 && PlayerAttibutes.IsSpellCasting)
                {
                    // Drain continues while mana is above zero, so the last step can dip just
                    // below it. With ManaCastingModifier 25, a full 100-point pool lasts 4 seconds
                    // of casting.
                    PlayerAttibutes.CurrentMana -= (PlayerAttibutes.ManaCastingModifier * Time.deltaTime);
                }
            }

            if (HungerThirstElements.UseHunger)
            {
                float hungerPercentage = HungerThirstElements.CurrentHunger / HungerThirstElements.MaxHunger;
                if (HungerThirstElements.UI_HungerFillImage != null)
                {
                    HungerThirstElements.UI_HungerFillImage.fillAmount = hungerPercentage;
                }

                if (HungerThirstElements.CurrentHunger < HungerThirstElements.MaxHunger)
                {
                    // Rises at HungerModifier per second: the default 0.1 takes 1000 seconds to go
                    // from 0 to a max of 100.
                    HungerThirstElements.CurrentHunger += Time.deltaTime *
                                                          HungerThirstElements.HungerModifier;
                }

                if (HungerThirstElements.CurrentHunger >= HungerThirstElements.MaxHunger)
                {
                    // A full hunger meter drains 65 stamina per second, on top of the per-frame
                    // health loss applied from half hunger upward.
                    InvectorBridge.myController.currentStamina -= Time.deltaTime * 65;
                }

                if (HungerThirstElements.UI_HungerScreenOverlay != null)
                {
                    // The overlay threshold is about 90.9% of max, 90.9 for a max of 100. A fade
                    // request is issued every frame, toward 1 above the line and toward 0 below
                    // it.
                    if (HungerThirstElements.CurrentHunger > (HungerThirstElements.MaxHunger / 1.1f))
                    {
                        HungerThirstElements.UI_HungerScreenOverlay.CrossFadeAlpha(
                            1, HungerThirstElements.UI_HungerScreenOverlayTime, false);
                    }
                    else
                    {
                        HungerThirstElements.UI_HungerScreenOverlay.CrossFadeAlpha(
                            0, HungerThirstElements.UI_HungerScreenOverlayTime, false);
                    }
                }

                if (HungerThirstElements.CurrentHunger < (HungerThirstElements.MaxHunger / 1.1f))
                {
                    // Rearm point is the same 90.9% line, below the sound threshold, so hovering
                    // near the top cannot retrigger the sound.
                    PlayHungerOnce = false;
                }

                // The sound fires at max / 1.06, about 94.3 for a max of 100. When
                // LocalizationManager reports "TURKISH", the first clip is played; for any other
                // language, the _En clip is played.
                if (HungerThirstElements.HungerCriticalSound != null &&
                    HungerThirstElements.CurrentHunger >= (HungerThirstElements.MaxHunger / 1.06f) && !PlayHungerOnce)
                {
                    if (LocalizationManager.CurrentLanguage == "TURKISH")
                    {
                        PlayNextLevelSound(HungerThirstElements.HungerCriticalSound);
                    }
                    else
                    {
                        PlayNextLevelSound(HungerThirstElements.HungerCriticalSound_En);
                    }
                    PlayHungerOnce = true;
                }
            }

            if (HungerThirstElements.UseThirst)
            {
                float ThirstPercentage = HungerThirstElements.CurrentThirst / HungerThirstElements.MaxThirst;
                if (HungerThirstElements.UI_ThirstFillImage != null)
                {
                    HungerThirstElements.UI_ThirstFillImage.fillAmount = ThirstPercentage;
                }

                if (HungerThirstElements.CurrentThirst < HungerThirstElements.MaxThirst)
                {
                    // The default ThirstModifier of 0.3 fills a 100-point meter in about 333
                    // seconds.
                    HungerThirstElements.CurrentThirst += Time.deltaTime * HungerThirstElements.ThirstModifier;
                }

                if (HungerThirstElements.CurrentThirst >= HungerThirstElements.MaxThirst)
                {
                    // At full thirst, health drops 2 per second, scaled by frame time, unlike the
                    // per-frame hunger loss.
                    InvectorBridge.myController.currentHealth -= Time.deltaTime * 2;
                }

                if (HungerThirstElements.UI_ThirstScreenOverlay != null)
                {
                    if (HungerThirstElements.CurrentThirst > (HungerThirstElements.MaxThirst / 1.1f))
                    {
                        HungerThirstElements.UI_ThirstScreenOverlay.CrossFadeAlpha(
                            1, HungerThirstElements.UI_ThirstScreenOverlayTime, false);
                    }
                    else
                    {
                        HungerThirstElements.UI_ThirstScreenOverlay.CrossFadeAlpha(
                            0, HungerThirstElements.UI_ThirstScreenOverlayTime, false);
                    }
                }

                if (HungerThirstElements.CurrentThirst < (HungerThirstElements.MaxThirst / 1.1f))
                {
                    PlayThirstOnce = false;
                }

                if (HungerThirstElements.ThirstCriticalSound != null &&
                    HungerThirstElements.CurrentThirst >= (HungerThirstElements.MaxThirst / 1.06f) && !PlayThirstOnce)
                {
                    if (LocalizationManager.CurrentLanguage == "TURKISH")
                    {
                        PlayNextLevelSound(HungerThirstElements.ThirstCriticalSound);
                    }
                    else
                    {
                        PlayNextLevelSound(HungerThirstElements.ThirstCriticalSound_En);
                    }
                    PlayThirstOnce = true;
                }
            }

            if (HungerThirstElements.UseRest)
            {
                float RestPercentage = HungerThirstElements.CurrentRest / HungerThirstElements.MaxRest;
                if (HungerThirstElements.UI_RestFillImage != null)
                {
                    HungerThirstElements.UI_RestFillImage.fillAmount = RestPercentage;
                }

                if (HungerThirstElements.CurrentRest < HungerThirstElements.MaxRest)
                {
                    // The default RestModifier of 0.05 fills a 100-point meter in 2000 seconds; a
                    // full rest meter brings only the overlay and sound, with no stat penalty
                    // here.
                    HungerThirstElements.CurrentRest += Time.deltaTime *
                                                        HungerThirstElements.RestModifier;
                }

                if (HungerThirstElements.UI_RestScreenOverlay != null)
                {
                    if (HungerThirstElements.CurrentRest > (HungerThirstElements.MaxRest / 1.1f))
                    {
                        HungerThirstElements.UI_RestScreenOverlay.CrossFadeAlpha(
                            1, HungerThirstElements.UI_RestScreenOverlayTime, false);
                    }
                    else
                    {
                        HungerThirstElements.UI_RestScreenOverlay.CrossFadeAlpha(
                            0, HungerThirstElements.UI_RestScreenOverlayTime, false);
                    }
                }

                if (HungerThirstElements.CurrentRest < (HungerThirstElements.MaxRest / 1.1f))
                {
                    PlayRestOnce = false;
                }

                if (HungerThirstElements.RestCriticalSound != null && HungerThirstElements.CurrentRest >= (HungerThirstElements.MaxRest / 1.06f) && !PlayRestOnce)
                {
                    PlayNextLevelSound(HungerThirstElements.RestCriticalSound);
                    PlayRestOnce = true;
                }
            }

            if (HungerThirstElements.UseBreath)
            {
                float BreathPercentage = HungerThirstElements.CurrentBreath / HungerThirstElements.MaxBreath;
                if (HungerThirstElements.UI_BreathFillImage != null)
                {
                    HungerThirstElements.UI_BreathFillImage.fillAmount = BreathPercentage;
                }

                // When not holding breath, the meter falls 10 per second while it is above zero,
                // so the last step can land just below zero; the out-of-breath overlay is asked to
                // fade out over 5 seconds.
                if (HungerThirstElements.CurrentBreath < (HungerThirstElements.MaxBreath + 5) && !HungerThirstElements.isHoldingBreath && HungerThirstElements.CurrentBreath > 0)
                {
                    HungerThirstElements.CurrentBreath -= Time.deltaTime * 10;
                    if (HungerThirstElements.UI_OutOfBreathOverlay != null)
                    {
                        HungerThirstElements.UI_OutOfBreathOverlay.CrossFadeAlpha(0, 5f, false);
                    }
                }

                if (HungerThirstElements.CurrentBreath < HungerThirstElements.MaxBreath && HungerThirstElements.isHoldingBreath)
                {
                    // Holding breath raises the meter by BreathModifier per second only while it
                    // is below max: 1.5 with a max of 10 takes about 6.7 seconds from empty.
                    HungerThirstElements.CurrentBreath += Time.deltaTime *
                                                          HungerThirstElements.BreathModifier;
                }

                if (HungerThirstElements.CurrentBreath <
                    (HungerThirstElements.MaxBreath / 2))
                {
                    // Rearm point is half of max, 5 of 10, well below the sound threshold.
                    PlayOutofBreathOnce = false;
                }

                // The sound fires at max / 1.06, about 9.43 of 10, shortly before the overlay
                // fades in at full.
                if (HungerThirstElements.OutOfBreathCriticalSound != null &&
                    HungerThirstElements.CurrentBreath >= (HungerThirstElements.MaxBreath / 1.06f) && !PlayOutofBreathOnce)
                {
                    PlayNextLevelSound(HungerThirstElements.OutOfBreathCriticalSound);
                    PlayOutofBreathOnce = true;
                }

                if (HungerThirstElements.CurrentBreath >= HungerThirstElements.MaxBreath)
                {
                    if (HungerThirstElements.UI_OutOfBreathOverlay != null)
                    {
                        // Fades in over 5 seconds once the meter reaches max; the fade-out is
                        // requested in the not-holding branch above while the meter is still above
                        // zero.
                        HungerThirstElements.UI_OutOfBreathOverlay.CrossFadeAlpha(1, 5f, false);
                    }
                }
            }

            if (HungerThirstElements.UseBodyTemp)
            {
                float BodyTempPercentage = HungerThirstElements.CurrentBodyTemp / HungerThirstElements.MaxBodyTemp;
                if (HungerThirstElements.UI_BodyTempFillImage != null)
                {
                    HungerThirstElements.UI_BodyTempFillImage.fillAmount = BodyTempPercentage;
                }

                // GettingHot runs before GettingCold, and both move CurrentBodyTemp by the same
                // deltaTime * BodyTempModifier step, so with both flags set the two changes cancel
                // over the range where both apply.
                GettingHot();
                GettingCold();
            }

            // Saves the real stats before overwriting them with 99999. DoOnce skips the save once
            // the god values are in place, even after damage taken during god mode.
            if (Extra.Cheatcodes.GodMode && InvectorBridge.myController.currentHealth < 99999 && DoOnce)
            {
                Extra.Cheatcodes.OldCurrentHealth = InvectorBridge.myController.currentHealth;
                Extra.Cheatcodes.OldCurrentStamina = InvectorBridge.myController.currentStamina;
                Extra.Cheatcodes.OldCurrentMaxHealth = InvectorBridge.myController.maxHealth;
                Extra.Cheatcodes.OldCurrentMaxStamina = InvectorBridge.myController.maxStamina;
                InvectorBridge.myController.currentHealth = 99999;
                InvectorBridge.myController.maxHealth = 99999;
                InvectorBridge.myController.currentStamina = 99999;
                InvectorBridge.myController.maxStamina = 99999;
                DoOnce = false;
            }

            if (!Extra.Cheatcodes.GodMode && !DoOnce)
            {
                // Restores exactly the saved values, so any health or stamina change made while
                // god mode was on is discarded.
                InvectorBridge.myController.currentHealth = Extra.Cheatcodes.OldCurrentHealth;
                InvectorBridge.myController.currentStamina = Extra.Cheatcodes.OldCurrentStamina;
                InvectorBridge.myController.maxHealth = Extra.Cheatcodes.OldCurrentMaxHealth;
                InvectorBridge.myController.maxStamina = Extra.Cheatcodes.OldCurrentMaxStamina;
                DoOnce = true;
            }
        }
    }

    /// <summary>
    /// Plays a clip at this object's position. It uses a copy of the bridge's audio prefab, or a
    /// new object with an AudioSource when no prefab is set. The prefab must carry an AudioSource
    /// for GetComponent to return one. The created object is destroyed once the clip ends.
    /// </summary>
    public void PlayNextLevelSound(AudioClip playsound)
    {
        GameObject oasoundObject = null;

        if (InvectorBridge.audioSource != null)
        {
            oasoundObject = Instantiate(InvectorBridge.audioSource.gameObject, transform.position, Quaternion.identity);
        }
        else
        {
            oasoundObject = new GameObject("audioObject");
            oasoundObject.transform.position = transform.position;
            oasoundObject.AddComponent<AudioSource>();
        }
        if (oasoundObject != null)
        {
            AudioSource PlayOasound = oasoundObject.gameObject.GetComponent<AudioSource>();

            AudioClip OaAudioSet = playsound;

            PlayOasound.PlayOneShot(OaAudioSet);
            // Destroy's delay is the clip length in seconds, so the temporary object outlives the
            // one-shot playback at normal pitch.
            Destroy(oasoundObject, OaAudioSet.length);
        }
    }

    /// <summary>
    /// Shifts the level by a signed amount within 1 to m_maximumLevel: from level 98 with cap 100,
    /// +5 gives 100 and -200 gives 1. It leaves m_XP, the XP target, PlayersLevel, the stat bonuses
    /// and the level text unchanged.
    /// </summary>
    public void AdjustLevel(int levels)
    {
        m_level = Mathf.Clamp(m_level + levels, MinimumLevel, PlayerLevel.m_maximumLevel);
    }

    /// <summary>
    /// Adds XP without a clamp; negative amounts lower progress, and CheckForLevelUp reacts on the
    /// next Update. Integer addition here runs unchecked, so an overflow wraps rather than
    /// throwing.
    /// </summary>
    public void AdjustScore(int iXP)
    {
        m_XP += iXP;
    }

    [Serializable]
    public class Vinvectorbridge
    {
        [Tooltip("Drag Player with Invector V3rdPersonController Component to here")]
        public Invector.CharacterController.vThirdPersonController myController;

        /// <summary>
        /// Copied by PlayNextLevelSound for every sound, so its root object needs an AudioSource
        /// component; when it is empty, a bare AudioSource object is created instead.
        /// </summary>
        [Tooltip("Drag Prefab 'audiosource' from Assets->Invector-3rd personController->scripts->Footstep->audiosource folder to here")]
        public GameObject audioSource;

        /// <summary>
        /// Its damaged flag is read and its damageImage written every frame while a controller is
        /// assigned.
        /// </summary>
        public vHUDController hudController;

        [Header("--OPTIONAL OVERRIDES ___________________________")]
        [Tooltip("a UIImage set to type [FILL] and dragged here to display a Current/Max HUD, remember to disable the original Invector health under GUI panel, leave empty if you do not wish to use")]
        public Image UI_HealthFillImage;

        [Tooltip("a UIImage set to type [FILL] and dragged here to display a Current/Max HUD, remember to disable the original Invector health under GUI panel, leave empty if you do not wish to use")]
        public Image UI_StaminaFillImage;

        [Tooltip("This allows more than one Damage Splash screen to be displayed randomly on each damage screen flash, These will replace any image you already have set for your Invector UIHud controller damage image. leave empty if you do not wish to use")]
        public Image[] DamageSplashScreens;
    }

    [Serializable]
    public class VinvectorbridgeStats
    {
        [Tooltip("Invector current health from Invector 3rdPerson Component")]
        public float Vcurrent_health;

        [Tooltip("Invector current stamina from Invector 3rdPerson Component")]
        public float Vcurrent_stamina;

        [Tooltip("Invector current max health from Invector 3rdPerson Component")]
        public float VMaxhealth;

        [Tooltip("Invector current max stamina from Invector 3rdPerson Component")]
        public float VMaxstamina;

        [Tooltip("Invector Recovery Stats")]
        public VinvectorbridgeStatsHSR RecoveryStats;

        [Serializable]
        public class VinvectorbridgeStatsHSR
        {
            [Tooltip("Invector current health recovery from Invector 3rdPerson Component")]
            public float VhealthRecovery;

            [Tooltip("Invector current health recovery delay from Invector 3rdPerson Component")]
            public float VhealthRecoveryDelay;

            [Tooltip("Invector current stamina recovery from Invector 3rdPerson Component")]
            public float VstaminaRecovery;
        }
    }

    [Serializable]
    public class PlayerLevelStats
    {
        [Tooltip("the maximum level a player can attain")]
        public int m_maximumLevel = 100;

        [Space(10)]
        [Tooltip("players current level")]
        public int PlayersLevel;

        [Header("____________________LEVEL PROGRESSION _________________________")]
        [Tooltip("Create a series of increasing XP for each level increase")]
        public int[] m_nextLevelScore = { 0, 3000, 7000, 12000, 18000, 25000, 34000, 44000, 56000, 69000, 80000 };

        /// <summary>
        /// Beyond the table, the target is this value times the distance past the end plus one:
        /// level 11 needs 100000 and level 20 needs 1000000.
        /// </summary>
        public int m_nextLevelScoreProgression = 100000;

        [Space(10)]
        [Header("____________________PLAYER EXPERIENCE ________________________")]
        [Tooltip("players current xp gain")]
        public float PlayerCurrentXP;

        [Tooltip("a running value of the total XP gained over history of players levels")]
        public float PlayerLifetimeXP;

        /// <summary>
        /// Divisor of the XP bar ratio; a value of zero would make that ratio non-finite.
        /// </summary>
        [Tooltip("next amount of XP needed to gain a new level")]
        public float current_xp_to_nxt_Level;


        [Tooltip("Here you can adjust several features of leveling up")]
        public MyLevelUpFeatures LevelUpFeatures;


        [Tooltip("Here you can adjust several UI features of leveling up")]
        public UI_LevelElements LevelUpUIElements;


        [Serializable]
        public class MyLevelUpFeatures
        {
            [Space(10)]
            [Header("____________________LEVEL UP MULTIPLIER_________________")]
            [Tooltip("a integer to multiply by players level to get new health bonus on level up")]
            public int VHealthMultiplier = 0;

            [Tooltip("a integer to multiply by players level to get new stamina bonus on level up")]
            public int VStaminaMultiplier = 0;

            [Space(10)]
            [Header("____________________SOUND FX_______________________")]
            [Tooltip("Play a sound on Level up, leave empty if you dont want a sound played")]
            public AudioClip m_LevelUpSound;

            [Space(10)]
            [Tooltip("Play a VFX particle on Level up, leave empty if you dont want a VFX particle played")]
            [Header("____________________PARTICLE VFX and POSITION___________________")]
            public GameObject LevelUpVFX = null;

            [Tooltip("the offset of the above VFX spawnpoint")]
            public Vector3 LevelUpVFXOffset = new Vector3(0.5f, 0.5f, 0.5f);
        }

        [Serializable]
        public class UI_LevelElements
        {
            [Header("____________________UI SPLASH TEXT_______________________")]
            [Tooltip("a UItext that will display on Level Up example:'you have gained a new level!!!', create a new UItext as assign here, leave blank if you do not want to use this feature")]
            public Text UI_MyLevelUpSplashText;

            /// <summary>
            /// Fade duration in seconds passed to CrossFadeAlpha when the splash text is hidden
            /// after a level-up.
            /// </summary>
            [Tooltip("Time for splash text on level up to stay on screen before fade")]
            public float SplashTexttime = 10;


            [Header("____________________UI XP GAINED TEXT_______________________")]
            [Tooltip("a UItext that will display on enemy death example:'you have gained 200XP', create a new UItext and assign here, leave blank if you do not want to use this feature")]
            public Text UI_XPGainedSplashText;

            [Tooltip("Time for XP gained splash text to stay on screen before fade")]
            public float XPGainedSplashTextTime = 5f;


            [Header("____________________UI PLAYER CURRENT LEVEL TEXT_______________________")]
            [Tooltip("a UItext that will display the players current level, create a new UItext and assign here, leave blank if you do not want to use this feature")]
            public Text UI_MyLevelNumber;


            [Header("____________________UI XP BAR FILL GRAPHIC_______________________")]
            [Tooltip("a UIImage set to type [FILL] and dragged here to display a Current/Max XP HUD")]
            public Image UI_XPFillImage;


            [Header("____________________UI CUSTOM IMAGE_______________________")]
            [Tooltip("a UIImage that will fade in and out upon level up, create a new UIImage and assign here, leave blank if you do not want to use this feature")]
            public Image levelUpScreenOverlay;

            /// <summary>
            /// Duration in seconds of the level-up overlay fade to zero.
            /// </summary>
            [Tooltip("How long will above UIImage take to fade in/fade out")]
            public float levelUpScreenOverlayTime = 4;
        }
    }

    [Serializable]
    public class Hungerthirstsystem
    {
        [Header("--Hunger--")]
        [Tooltip("enable hunger? yes is checked/ no is unchecked")]
        public bool UseHunger = false;
        /// <summary>
        /// Divisor of the fill ratio and base of every hunger threshold; it grows with each
        /// level-up when hunger is enabled.
        /// </summary>
        public float MaxHunger = 100;
        public float CurrentHunger = 0;

        [Tooltip("a integer to multiply by players level to get new health bonus on level up")]
        public int HungerMultiplier = 15;

        [Tooltip("a float value that determines how fast your hunger increases")]
        public float HungerModifier = 0.1f;

        [Tooltip("a UIImage set to type [FILL] and dragged here to display a Current/Max HUD")]
        public Image UI_HungerFillImage;

        [Tooltip("a UIImage that will fade in and out at critical threshold")]
        public Image UI_HungerScreenOverlay;

        [Tooltip("How long will above UIImage take to fade in/fade out")]
        public float UI_HungerScreenOverlayTime = 4f;

        [Tooltip("Play a sound at critical threshold, leave empty if you dont want a sound played")]
        public AudioClip HungerCriticalSound;
        /// <summary>
        /// Played instead of HungerCriticalSound whenever the current language is not "TURKISH".
        /// </summary>
        public AudioClip HungerCriticalSound_En;


        [Header("--Thirst--")]
        [Tooltip("enable thirst? yes is checked/ no is unchecked")]
        public bool UseThirst = false;

        public float MaxThirst = 100;
        public float CurrentThirst = 0;

        [Tooltip("a integer to multiply by players level to get new health bonus on level up")]
        public int ThirstMultiplier = 15;

        [Tooltip("a float value that determines how fast your thirst increases")]
        public float ThirstModifier = 0.3f;

        [Tooltip("a UIImage set to type [FILL] and dragged here to display a Current/Max HUD")]
        public Image UI_ThirstFillImage;

        [Tooltip("a UIImage that will fade in and out at critical levels")]
        public Image UI_ThirstScreenOverlay;

        [Tooltip("How long will above UIImage take to fade in/fade out")]
        public float UI_ThirstScreenOverlayTime = 4f;

        [Tooltip("Play a sound at critical threshold, leave empty if you dont want a sound played")]
        public AudioClip ThirstCriticalSound;
        /// <summary>
        /// Played instead of ThirstCriticalSound whenever the current language is not "TURKISH".
        /// </summary>
        public AudioClip ThirstCriticalSound_En;


        [Header("--Rest--")]
        [Tooltip("enable rest? yes is checked/ no is unchecked")]
        public bool UseRest = false;
        public float MaxRest = 100;
        public float CurrentRest = 0;

        [Tooltip("a integer to multiply by players level to get new health bonus on level up")]
        public int RestMultiplier = 15;

        [Tooltip("a float value that determines how fast your rest/tiredness increases")]
        public float RestModifier = 0.05f;

        [Tooltip("a UIImage set to type [FILL] and dragged here to display a Current/Max HUD")]
        public Image UI_RestFillImage;

        [Tooltip("a UIImage that will fade in and out at critical levels")]
        public Image UI_RestScreenOverlay;

        [Tooltip("How long will above UIImage take to fade in/fade out")]
        public float UI_RestScreenOverlayTime = 4f;

        [Tooltip("Play a sound at critical threshold, leave empty if you dont want a sound played")]
        public AudioClip RestCriticalSound;


        [Header("--BodyTemp--")]
        [Tooltip("enable body temperature? yes is checked/ no is unchecked")]
        public bool UseBodyTemp = false;
        /// <summary>
        /// Overwritten with NormalBodyTemp in Start and on every level-up.
        /// </summary>
        public float CurrentBodyTemp = 98.5f;
        /// <summary>
        /// Heat ceiling for GettingHot and divisor of the body-temperature bar; it grows on
        /// level-up only if BodyTempMutiplier is nonzero.
        /// </summary>
        public float MaxBodyTemp = 200.5f;
        public float NormalBodyTemp = 98.5f;

        [Tooltip("a integer to multiply by players level to get new health bonus on level up")]
        public int BodyTempMutiplier;

        [Tooltip("a float value that determines how fast your body temp increases/decreases")]
        public float BodyTempModifier = 0.1f;

        [Tooltip("a UIImage set to type [FILL] and dragged here to display a Current/Max HUD")]
        public Image UI_BodyTempFillImage;

        [Tooltip("a bool to trigger body temp dropping/ includes options for custom fade in overlay texture - fade out overlay texture")]
        public bool isGettingCold;

        /// <summary>
        /// External switch read by GettingHot; while it is false, a temperature above normal cools
        /// back down.
        /// </summary>
        public bool isGettingHot;

        [Tooltip("a UIImage that will fade in and out at critical levels")]
        public Image UI_FrozenScreenOverlay;

        [Tooltip("a UIImage that will fade in and out at critical levels")]
        public Image UI_HeatedScreenOverlay;

        [Tooltip("Play a sound at critical threshold, leave empty if you dont want a sound played")]
        public AudioClip FrozenCriticalSound;

        [Tooltip("Play a sound at critical threshold, leave empty if you dont want a sound played")]
        public AudioClip HeatedCriticalSound;


        [Header("--Breath--")]
        [Tooltip("enable holding breath? yes is checked/ no is unchecked")]
        public bool UseBreath = false;
        public float CurrentBreath = 0f;
        /// <summary>
        /// Divisor of the breath bar and base of its thresholds; 10 by default, much smaller than
        /// the other meters.
        /// </summary>
        public float MaxBreath = 10;

        [Tooltip("a integer to multiply by players level to get new health bonus on level up")]
        public int BreathMutiplier = 15;

        [Tooltip("a float value that determines how fast your lack of oxygen increases")]
        public float BreathModifier = 1.5f;

        [Tooltip("a UIImage set to type [FILL] and dragged here to display a Current/Max HUD")]
        public Image UI_BreathFillImage;

        [Tooltip("a bool to trigger if player is holding breath, if ON holding breath values will increase to max / if OFF will decrease to zero")]
        public bool isHoldingBreath = false;

        [Tooltip("a UIImage that will fade in and out at critical levels")]
        public Image UI_OutOfBreathOverlay;

        [Tooltip("Play a sound at critical threshold, leave empty if you dont want a sound played")]
        public AudioClip OutOfBreathCriticalSound;
    }

    [Serializable]
    public class AttributePlayer
    {
        [Header("--STATS--")]
        [Range(1, 25)]
        public int Intelligence = 10;

        public int Spellcasting;

        public int SpellcastingMax;

        [Range(1, 25)]
        public int SpellcastingModifierOnLevelUp;

        [Range(1, 25)]
        public int Strength = 10;

        public int Rage;

        public int RageMax;

        [Range(1, 25)]
        public int RageModifierOnLevelUp;

        [Range(1, 25)]
        public int Dexterity = 10;

        public int Swiftness;

        public int SwiftnessMax;

        [Range(1, 25)]
        public int SwiftnessModifierOnLevelUp;

        [Range(1, 25)]
        public int Spirit = 10;

        public int Healing;

        public int HealingMax;

        [Range(1, 25)]
        public int HealingModifierOnLevelUp;

        [Header("--MANA--")]
        [Tooltip("enable Mana use? checked = Yes, unchecked = NO")]
        public bool UseMana = false;

        /// <summary>
        /// Grows by level * ManaMultiplier on each level-up while UseMana is on, and serves as the
        /// divisor of the mana bar.
        /// </summary>
        public float MaxMana = 100;

        public float CurrentMana = 0;

        [Tooltip("a integer to multiply by players level to get new health bonus on level up")]
        public int ManaMultiplier = 15;

        [Tooltip("a float value that determines how fast your mana increases")]
        public float ManaRegenModifier = 5f;

        [Tooltip("a float value that determines how fast your mana decreases")]
        public float ManaCastingModifier = 25f;

        [Tooltip("a UIImage set to type [FILL] and dragged here to display a Current/Max Mana HUD, leave blank if you do not want to use this feature")]
        public Image UI_ManaFillImage;

        [Tooltip("are we casting a spell? Checked = Yes, unchecked = NO")]
        public bool IsSpellCasting = false;

        [Header("--STRENGTH--")]
        [Tooltip("enable Strength use? checked = Yes, unchecked = NO")]
        public bool UseStrength = false;

        public int CurrentStrength = 0;

        public int MaxStrength = 18;

        [Tooltip("a integer to multiply by players level to get new health bonus on level up")]
        public int StrengthMultiplier = 15;

        [Tooltip("a float value that determines how fast your hunger increases")]
        public float StrengthModifier = 0.1f;

        [Tooltip("a UIImage set to type [FILL] and dragged here to display a Current/Max Strength HUD, leave blank if you do not want to use this feature")]
        public Image UI_StrengthFillImage;
    }

    [Serializable]
    public class extras
    {
        [Header("______ PLAYTIME _____________________")]
        [Tooltip("Here you can enable/disable overall playtime of character system")]
        public PlayersTime Playtime;

        [Header("______ ARMOR SYSTEM _____________________")]
        [Tooltip("Here you can enable/disable and set certain features of a generic armor system - currently in development")]
        public ArmorCSystem ArmorSystem;

        [Header("______ CHEATCODES _____________________")]
        [Tooltip("Here you can enable/disable cheatcodes of character system")]
        public Cheaters Cheatcodes;

        [Header("______ CURRENT OBJECTS __________________________")]
        [Tooltip("The current data last recieved/given / not implemented yet")]
        public CurrSystem CurrentData;


        [Serializable]
        public class PlayersTime
        {
            [Tooltip("enable amount if time played? checked = YES, unchecked = NO")]
            public bool EnablePlaytime;

            [HideInInspector]
            public int playtime;

            public int seconds;

            public int minutes;

            public int hours;

            public int days;

            [Tooltip("a UItext to display current day/hour/minute/second HUD of playtime, leave blank if you do not want to use this feature")]
            public Text PlaytimeUIText;
        }

        [Serializable]
        public class ArmorCSystem
        {
            public GameObject currentWeaponinRightHand;
            public GameObject currentWeaponinLeftHand;
            public GameObject currentArmorChest;
            public GameObject currentArmorHead;
            public GameObject currentArmorLHand;
            public GameObject currentArmorRHand;
            public GameObject currentArmorLWrist;
            public GameObject currentArmorRWrist;
            public GameObject currentArmorBelt;
            public GameObject currentArmorBack;
            public GameObject currentArmorShoulders;
            public GameObject currentArmorShirt;
            public GameObject currentArmorLegs;
            public GameObject currentArmorFeet;
            public GameObject currentRightHandRing;
            public GameObject currentLeftHandRing;
        }

        [Serializable]
        public class Cheaters
        {
            [Tooltip("enable godmode? checked = YES, unchecked = NO : in godmode your health and stamina are set to 99999")]
            public bool GodMode;

            [HideInInspector]
            public float OldCurrentHealth;

            [HideInInspector]
            public float OldCurrentStamina;

            [HideInInspector]
            public float OldCurrentMaxHealth;

            [HideInInspector]
            public float OldCurrentMaxStamina;
        }

        [Serializable]
        public class CurrSystem
        {
            public bool UseCurrentSystem;

            public GameObject currentEnemy;

            public float currentDamageGiven;
            public float currentDamageReceived;
        }
    }

    /// <summary>
    /// Adds one second per tick and splits the total: playtime 90061 gives 1 day, 1 hour, 1 minute
    /// and 1 second, since 90061 / 3600 = 25 and 25 % 24 = 1.
    /// </summary>
    IEnumerator Playtimer()
    {
        do
        {
            // WaitForSeconds follows scaled time, so a timeScale of 0 pauses the count; each tick
            // adds exactly one second, however long the wait actually took.
            yield return new WaitForSeconds(1);
            Extra.Playtime.playtime = Extra.Playtime.playtime + 1;
            Extra.Playtime.seconds = (Extra.Playtime.playtime % 60);
            Extra.Playtime.minutes = ((Extra.Playtime.playtime / 60) % 60);
            Extra.Playtime.hours = ((Extra.Playtime.playtime / 3600) % 24);
            // Days wrap to 0 after 365, so a total of a year or more shows only the remainder.
            Extra.Playtime.days = ((Extra.Playtime.playtime / 86400) % 365);
        } while (true);
    }

    /// <summary>
    /// Heats or cools the body temperature on the hot side only; warming up from below normal is
    /// left to GettingCold.
    /// </summary>
    public void GettingHot()
    {
        if (HungerThirstElements.isGettingHot)
        {
            // Below NormalBodyTemp + 10, 108.5 with defaults, the heat overlay is asked to fade
            // out.
            if (HungerThirstElements.CurrentBodyTemp <= HungerThirstElements.NormalBodyTemp + 10 && HungerThirstElements.UI_HeatedScreenOverlay != null)
            {
                HungerThirstElements.UI_HeatedScreenOverlay.CrossFadeAlpha(
                                            0, 5f, false);
            }

            // Rises only while the temperature is above NormalBodyTemp - 1 and at most
            // MaxBodyTemp, so a cold character is not warmed here, and the last step can pass the
            // ceiling slightly.
            if (HungerThirstElements.CurrentBodyTemp <= HungerThirstElements.MaxBodyTemp &&
                HungerThirstElements.CurrentBodyTemp > HungerThirstElements.NormalBodyTemp - 1)
            {
                HungerThirstElements.CurrentBodyTemp += Time.deltaTime *
                                                        HungerThirstElements.BodyTempModifier;
            }

            // The threshold is MaxBodyTemp / 1.08, about 185.6 with defaults; the latch is cleared
            // only in GettingCold, once the temperature is back within one degree of normal.
            if (HungerThirstElements.HeatedCriticalSound != null &&
                HungerThirstElements.CurrentBodyTemp >=
                (HungerThirstElements.MaxBodyTemp / 1.08f) && !PlayBodyTempHotOnce)
            {
                PlayNextLevelSound(HungerThirstElements.HeatedCriticalSound);
                PlayBodyTempHotOnce = true;
            }

            // The overlay fades in at NormalBodyTemp + 20, 118.5; between 108.5 and 118.5 no new
            // request is made, so the last fade keeps running.
            if (HungerThirstElements.CurrentBodyTemp >= HungerThirstElements.NormalBodyTemp + 20 && HungerThirstElements.UI_HeatedScreenOverlay != null)
            {
                HungerThirstElements.UI_HeatedScreenOverlay.CrossFadeAlpha(
                                                            1, 5f, false);
            }
        }

        if (!HungerThirstElements.isGettingHot)
        {
            if (HungerThirstElements.CurrentBodyTemp >
                HungerThirstElements.NormalBodyTemp)
            {
                // Cools toward normal when not heating; the last step can land slightly below
                // NormalBodyTemp, and GettingCold then warms it back.
                HungerThirstElements.CurrentBodyTemp -= Time.deltaTime *
                                                        HungerThirstElements.BodyTempModifier;
            }

            if (HungerThirstElements.CurrentBodyTemp <= HungerThirstElements.NormalBodyTemp + 10 && HungerThirstElements.UI_HeatedScreenOverlay != null)
            {
                HungerThirstElements.UI_HeatedScreenOverlay.CrossFadeAlpha(
                    0, 5f, false);
            }
        }
    }

    /// <summary>
    /// Looks up StartFrost on the main camera each time it is needed, so the frost effect follows
    /// whichever camera is tagged main.
    /// </summary>
    public void GettingCold()
    {
        if (HungerThirstElements.isGettingCold)
        {
            // Frosting starts at NormalBodyTemp - 10, 88.5 with defaults.
            if (HungerThirstElements.CurrentBodyTemp <= HungerThirstElements.NormalBodyTemp - 10 && Camera.main.GetComponent<StartFrost>())
            {
                Camera.main.GetComponent<StartFrost>().startfrosting = true;
            }

            // Keeps falling while at or above -10, so the temperature settles just under -10.
            if (HungerThirstElements.CurrentBodyTemp >= -10)
            {
                HungerThirstElements.CurrentBodyTemp -= Time.deltaTime *
                                                        HungerThirstElements.BodyTempModifier;
            }

            // Below NormalBodyTemp - 30, 68.5 with defaults, the frozen overlay fades in and the
            // frost cap rises to 0.38.
            if (HungerThirstElements.CurrentBodyTemp < (HungerThirstElements.NormalBodyTemp - 30))
            {
                if (HungerThirstElements.UI_FrozenScreenOverlay != null)
                {
                    HungerThirstElements.UI_FrozenScreenOverlay.CrossFadeAlpha(
                        1, 5f, false);
                }

                if (Camera.main.GetComponent<StartFrost>())
                {
                    Camera.main.GetComponent<StartFrost>().MaxFrostAllowed = 0.38f;
                }
            }

            // The threshold is NormalBodyTemp / 2.55, about 38.6 with defaults.
            if (HungerThirstElements.FrozenCriticalSound != null && HungerThirstElements.CurrentBodyTemp <
                HungerThirstElements.NormalBodyTemp / 2.55f && !PlayBodyTempColdOnce)
            {
                PlayNextLevelSound(HungerThirstElements.FrozenCriticalSound);
                PlayBodyTempColdOnce = true;
            }
        }

        if (!HungerThirstElements.isGettingCold)
        {
            // Both latches rearm only while the temperature is within one degree of normal, 97.5
            // to 99.5, and only while isGettingCold is false.
            if (HungerThirstElements.CurrentBodyTemp >= HungerThirstElements.NormalBodyTemp - 1 && HungerThirstElements.CurrentBodyTemp <= HungerThirstElements.NormalBodyTemp + 1)
            {
                PlayBodyTempColdOnce = false;
                PlayBodyTempHotOnce = false;
            }
            if (HungerThirstElements.CurrentBodyTemp < HungerThirstElements.NormalBodyTemp)
            {
                // Warms toward normal; the last step can overshoot slightly, and GettingHot's
                // cooling branch pulls it back.
                HungerThirstElements.CurrentBodyTemp +=
                    Time.deltaTime * HungerThirstElements.BodyTempModifier;
            }

            // Above NormalBodyTemp - 20, 78.5, frosting stops, the cap returns to 0.33 and the
            // frozen overlay fades out.
            if (HungerThirstElements.CurrentBodyTemp > (HungerThirstElements.NormalBodyTemp - 20))
            {
                if (Camera.main.GetComponent<StartFrost>())
                {
                    Camera.main.GetComponent<StartFrost>().MaxFrostAllowed = 0.33f;
                    Camera.main.GetComponent<StartFrost>().startfrosting = false;
                }

                if (HungerThirstElements.UI_FrozenScreenOverlay != null)
                {
                    HungerThirstElements.UI_FrozenScreenOverlay.CrossFadeAlpha(
                        0, 5f, false);
                }
            }

            if (HungerThirstElements.CurrentBodyTemp > 0 && HungerThirstElements.UI_FrozenScreenOverlay != null)
            {
                HungerThirstElements.UI_FrozenScreenOverlay.CrossFadeAlpha(
                    0, 5f, false);
            }

            // Between 0 and 78.5 this resets the frost cap to 0.33 but leaves startfrosting as it
            // was.
            if (HungerThirstElements.CurrentBodyTemp > 0)
            {
                if (HungerThirstElements.UI_FrozenScreenOverlay != null)
                {
                    HungerThirstElements.UI_FrozenScreenOverlay.CrossFadeAlpha(
                        0, 5f, false);
                }

                if (Camera.main.GetComponent<StartFrost>())
                {
                    Camera.main.GetComponent<StartFrost>().MaxFrostAllowed = 0.33f;
                }
            }
        }
    }
}
