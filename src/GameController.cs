/*
 * Runs the main scene of a tap-and-idle game. Awake builds the model controllers and subscribes to
 * the static events of Gold, BlessedBuildingController and MerchantController, and OnDestroy
 * removes the same subscriptions. Start computes the multipliers and income, fills the screen and
 * starts a once-a-second idle tick. Each button handler that spends gold goes through Pay or
 * PayUpgrade, then usually saves, recalculates the affected bonus and redraws the current building
 * with ShowBuilding. The static gameState switches between PLAY and FIGHT, and while it is FIGHT,
 * Update runs a timed battle against the current building's zombies.
 */
using System;
using System.Linq;
using ClickerCore;
using ClickerCore.Model;
using UnityEngine;

/// <summary>
/// Starts the main scene: creates the controllers and the gold, hands the controllers' events to the
/// views before any Start can raise them, fills the screen, and holds the handlers that the buttons call.
/// </summary>
public class GameController : MonoBehaviour
{
    /// <summary>
    /// Scene objects assigned in the Inspector; the handlers below dereference them directly, so
    /// each must be set in the scene.
    /// </summary>
    public GUIView guiView;
    public EntiromentView entiromentView;
    public MascottController mascottController;
    public MerchantController merchantController;
    public BlessedBuildingController blessedBuildingController;
    public SettingsView settingsView;

    /// <summary>
    /// Static so other classes can read it through GameState without a reference to this component;
    /// within this class only Fight and EndFight write it.
    /// </summary>
    static GameState gameState;
    /// <summary>
    /// Written only by UpdateIncome; EverySecond adds it to the gold and ShowBuilding displays it.
    /// </summary>
    static long idlePerSecwBonus;

    PrestigeController prestigeController;
    BuildingsController buildingsController;
    FightController fightController;
    Gold gold;

    /// <summary>
    /// Seconds left in the current fight, lowered by Time.deltaTime each frame.
    /// </summary>
    float fightTimeLeft;
    /// <summary>
    /// The Time.time at which the next idle-damage tick of the soldiers is due.
    /// </summary>
    float nextFightSecond;

    public static GameState GameState
    {
        get { return gameState; }
    }

    /// <summary>
    /// The idle income of every general building per second, with the bonus multiplier.
    /// </summary>
    public static long IdlePerSecwBonus
    {
        get { return idlePerSecwBonus; }
    }

    /// <summary>
    /// The best gold per tap of the built general buildings, with the bonus multiplier.
    /// </summary>
    public static long BestGoldPerTapwBonus()
    {
        // DefaultIfEmpty(0) keeps Max from throwing when no general building is built yet, so the
        // result is then 0. With built tap powers 10 and 25 and a multiplier of 1.5, the best is
        // 25, and 37.5 is truncated to 37.
        long best = BuildingsController.Buildings
            .Where(b => b.BuildingType == BuildingTypes.GENERAL && b.Builded)
            .Select(b => SkillHelper.CalculatePower(b.Tap))
            .DefaultIfEmpty(0)
            .Max();
        return (long)(best * BonusesController.BonusTapMultiplier);
    }

    CurrentBuildingController CurrentBuilding
    {
        // Read fresh on each access, so after NextBuilding or PreviousBuilding it already returns
        // the new building.
        get { return buildingsController.CurrentBuildingController; }
    }

    StageView CurrentStage
    {
        // Looks up the stage view by the current building's ID on each call.
        get { return entiromentView.StageByID(CurrentBuilding.BuildingID); }
    }

    void Awake()
    {
        // Created in Awake rather than Start so the controllers and the gold exist before any
        // other component's Start runs.
        prestigeController = new PrestigeController();
        buildingsController = new BuildingsController();
        fightController = new FightController();
        gold = StorageHelper.LoadGold();

        // These are static events, so they keep a reference to this instance; OnDestroy must
        // remove each one, or a destroyed controller would still be called.
        Gold.OnMaxCoins += OnMaxCoins;
        BlessedBuildingController.OnBlessBuilding += OnBlessBuilding;
        MerchantController.OnEarnGoldAd += OnEarnGoldAd;
        MerchantController.OnTapBonusAd += OnTapBonusAd;
        MerchantController.OnGiveEarnedGold += OnGiveEarnedGold;
        MerchantController.OnUpgradedTapBonus += OnUpgradedTapBonus;
        MerchantController.OnGiveGift += OnGiveGift;
        MerchantController.OnGiftCounter += OnGiftCounter;
    }

    void OnDestroy()
    {
        Gold.OnMaxCoins -= OnMaxCoins;
        BlessedBuildingController.OnBlessBuilding -= OnBlessBuilding;
        MerchantController.OnEarnGoldAd -= OnEarnGoldAd;
        MerchantController.OnTapBonusAd -= OnTapBonusAd;
        MerchantController.OnGiveEarnedGold -= OnGiveEarnedGold;
        MerchantController.OnUpgradedTapBonus -= OnUpgradedTapBonus;
        MerchantController.OnGiveGift -= OnGiveGift;
        MerchantController.OnGiftCounter -= OnGiftCounter;
    }

    void Start()
    {
        // Runs first because it sets idlePerSecwBonus, which ShowBuilding displays and EverySecond
        // pays.
        SetUpPowersAndMultipliers();
        SoomlaStart.CheckCoinDoubler();
        ShowBuilding();
        guiView.topPlayGeneralView.DisplayPrestigeAndGems(PrestigeController.CurrentPrestigeLevelNumber, PrestigeController.GetGemsBalance());
        mascottController.MoveIn();
        mascottController.Say(CurrentBuilding.Building);
        // Invoked by name, so renaming EverySecond would stop the tick without a compile error;
        // the first call comes one second after Start.
        InvokeRepeating("EverySecond", 1f, 1f);
        // Only shows the panel; the gold is added when the player presses collect, through
        // CollectOfflineIncome.
        PayOfflineIncome();
        // The start date is set on the first day, so the rating is asked for from the second day on.
        if (SoomlaStart.DaysOfPlay() > 0)
        {
            guiView.rateUSView.Show();
        }
    }

    void Update()
    {
        // Outside a fight nothing happens per frame; idle income comes from EverySecond instead.
        if (gameState != GameState.FIGHT)
        {
            return;
        }
        fightTimeLeft -= Time.deltaTime;
        if (Time.time >= nextFightSecond)
        {
            // Advancing by exactly one second keeps the ticks on the grid set by Fight. For a
            // fight started at Time.time 10.0, ticks fall at 11, 12 and so on, and at most one
            // tick runs per frame.
            nextFightSecond += 1f;
            FightSecond();
        }
        // Checked again because FightSecond can end the fight through Damage and EndFight(true).
        // Without this check, a win and a timeout in the same frame would also run
        // EndFight(false).
        if (gameState == GameState.FIGHT)
        {
            if (fightTimeLeft <= 0)
            {
                EndFight(false);
            }
            else
            {
                DisplayFight();
            }
        }
    }

    void OnApplicationPause(bool pauseStatus)
    {
        // Going to the background starts the offline-income clock and saves; coming back offers
        // what was earned meanwhile.
        if (pauseStatus)
        {
            OfflineIncomeHelper.StartOfflineIncome();
            Save();
        }
        else
        {
            PayOfflineIncome();
        }
    }

    void OnApplicationQuit()
    {
        // Does the same as a pause, since a quit may come without one.
        OfflineIncomeHelper.StartOfflineIncome();
        Save();
    }

    /// <summary>
    /// Recalculates every bonus multiplier and the powers and incomes that rest on them.
    /// </summary>
    public void SetUpPowersAndMultipliers()
    {
        // The research and soldier controllers are set up before the multipliers are calculated,
        // and UpdateIncome runs last because it multiplies by BonusIdleMultiplier. The PRESTIGE
        // tap bonus is not recalculated here; UpgradePrestige does that itself.
        buildingsController.GeneralResearchBuildingController.SetUp();
        buildingsController.SoldiersBuildingController.SetUpSoldiers();
        BonusesController bonuses = buildingsController.BonusesController;
        bonuses.CalculateBonusTapMultiplier(BonusType.ALL);
        bonuses.CalculateBonusTapMultiplier(BonusType.PALACE);
        bonuses.CalculateBonusIdleMultiplier(BonusType.ALL);
        bonuses.CalculateBonusIdleMultiplier(BonusType.MERCHANT);
        bonuses.CalculateBonusIdleMultiplier(BonusType.PALACE);
        UpdateIncome();
    }

    #region Buttons

    public void Tap()
    {
        // During a fight a tap deals the soldiers' tap power as damage instead of earning gold.
        if (gameState == GameState.FIGHT)
        {
            long damage = buildingsController.SoldiersBuildingController.SoldiersTapPower;
            guiView.fighTapView.DisplayTapText("-" + damage.ToShortString());
            AudioManager.instance.PlayFightTap();
            Damage(damage);
            return;
        }
        CurrentBuildingController building = CurrentBuilding;
        // Taps on an unbuilt building or on one that is not general earn nothing.
        if (building.BuildingType != BuildingTypes.GENERAL || !building.Builded)
        {
            return;
        }
        // A GoldPerTap of 40 with a multiplier of 1.25 gives 50; any fraction is truncated. Tap
        // gold is not written to storage here; it is kept by the next Save, pause or quit.
        long tapGold = (long)(building.GoldPerTap * BonusesController.BonusTapMultiplier);
        gold.Add(tapGold);
        guiView.midPlayGeneralView.DisplayTapText("+" + tapGold.ToShortString());
        if (building.BuildingID == BlessedBuildingController.BlessedBuildingID)
        {
            // The blessed bonus is added on top of the tap gold and is not scaled by
            // BonusTapMultiplier here.
            gold.Add(BlessedBuildingController.GetBlessedTapPower());
            guiView.midSuperTapView.DisplaySuperTapText("+" + BlessedBuildingController.GetBlessedTapPowerString());
        }
        AudioManager.instance.PlayTap();
        DisplayGold();
    }

    public void NextBuilding()
    {
        // Switching buildings is blocked during a fight because the fight state belongs to the
        // current building's opponents.
        if (gameState == GameState.FIGHT || !buildingsController.HasNextBuilding())
        {
            return;
        }
        // The buildings controller, the environment and the mascot advance together so that
        // CurrentStage stays in step with CurrentBuilding.
        buildingsController.NextBuilding();
        entiromentView.NextStage();
        mascottController.NextStage(CurrentBuilding.Building);
        ChangedBuilding();
    }

    public void PreviousBuilding()
    {
        if (gameState == GameState.FIGHT || !buildingsController.HasPreviousBuilding())
        {
            return;
        }
        buildingsController.PreviousBuilding();
        entiromentView.PreviousStage();
        mascottController.PreviousStage(CurrentBuilding.Building);
        ChangedBuilding();
    }

    public void Build()
    {
        CurrentBuildingController building = CurrentBuilding;
        // Pay comes last in the short-circuit chain, so gold is only taken once the building is
        // unbuilt and its zombies are destroyed.
        if (building.Builded || !building.OpponentsController.Destroyed || !Pay(building.Building.Cost))
        {
            return;
        }
        buildingsController.BuildBuilding();
        Save();
        // The zombie view is swapped for the building view, and the multipliers are rebuilt
        // because a new built building can change the bonuses and income.
        CurrentStage.buildingView.gameObject.SetActive(true);
        CurrentStage.zombieView.gameObject.SetActive(false);
        SetUpPowersAndMultipliers();
        ShowBuilding();
    }

    public void UpgradeTap()
    {
        CurrentBuildingController building = CurrentBuilding;
        if (!PayUpgrade(building.Building.Tap))
        {
            return;
        }
        building.UpgradeTap();
        UpgradedBuilding();
    }

    public void UpgradeIdle()
    {
        CurrentBuildingController building = CurrentBuilding;
        if (!PayUpgrade(building.Building.Idle))
        {
            return;
        }
        building.UpgradeIdle();
        // The people appear once the idle skill has at least one level.
        CurrentStage.peopleView.gameObject.SetActive(building.Building.Idle.Level > 0);
        UpgradedBuilding();
    }

    public void Fight()
    {
        CurrentBuildingController building = CurrentBuilding;
        // A fight is refused while one is running or when the building's zombies are already
        // destroyed.
        if (gameState == GameState.FIGHT || building.OpponentsController.Destroyed)
        {
            return;
        }
        gameState = GameState.FIGHT;
        // The first idle-damage tick comes one second after the start, and the opponents start
        // each fight at full health.
        fightTimeLeft = fightController.FightTime;
        nextFightSecond = Time.time + 1f;
        building.OpponentsController.ResetHealth();
        guiView.HideBottomPanels();
        guiView.topFightView.gameObject.SetActive(true);
        CurrentStage.zombieView.SetUpFight();
        CurrentStage.zombieView.Fight();
        DisplayFight();
    }

    public void ShowResearchSoldiers()
    {
        Building police = BuildingsController.SoldiersBuilding;
        SoldiersBuildingController soldiers = buildingsController.SoldiersBuildingController;
        // Passes the current levels and powers, the upgrade costs and the next-level powers for
        // both soldier skills.
        guiView.bottomResearchView.ShowResearchSoldiers(police.Tap.Level, police.Idle.Level,
            soldiers.SoldiersTapPower, soldiers.SoldiersIdlePower,
            SkillHelper.CalculateCost(police.Tap), SkillHelper.CalculateCost(police.Idle),
            SkillHelper.CalculateNextLevelPower(police.Tap), SkillHelper.CalculateNextLevelPower(police.Idle));
    }

    public void UpgradeSoldiersTap()
    {
        // UpgradeResearch gets ShowResearchSoldiers as its refresh step, so the panel the button
        // belongs to is redrawn after the upgrade.
        UpgradeResearch(BuildingsController.SoldiersBuilding.Tap, ShowResearchSoldiers);
    }

    public void UpgradeSoldiersIdle()
    {
        UpgradeResearch(BuildingsController.SoldiersBuilding.Idle, ShowResearchSoldiers);
    }

    public void ShowResearchGeneral()
    {
        GeneralResearchBuildingController gym = buildingsController.GeneralResearchBuildingController;
        Building building = gym.GeneralResearchBuilding;
        // The next-level multipliers must be calculated before they are read below. The panel
        // shows gains in whole percent: 1.25 now and 1.30 next give 125 and a gain of 5.
        gym.CalculateNextLevelBonusTapMultiplier();
        gym.CalculateNextLevelBonusIdleMultiplier();
        guiView.bottomResearchGeneralView.ShowResearchGeneral(building.Tap.Level, building.Idle.Level,
            Percent(gym.BonusTapMultiplier), Percent(gym.BonusIdleMultiplier),
            SkillHelper.CalculateCost(building.Tap), SkillHelper.CalculateCost(building.Idle),
            Percent(gym.NextLevelBonusTapMultiplier) - Percent(gym.BonusTapMultiplier),
            Percent(gym.NextLevelBonusIdleMultiplier) - Percent(gym.BonusIdleMultiplier));
    }

    public void UpgradeGeneralTap()
    {
        UpgradeResearch(BuildingsController.ResearchBuilding.Tap, ShowResearchGeneral);
    }

    public void UpgradeGeneralIdle()
    {
        UpgradeResearch(BuildingsController.ResearchBuilding.Idle, ShowResearchGeneral);
    }

    public void UpgradeBlessedBuilding()
    {
        // Requires the blessed building to be built, then pays the cost from
        // BlessedBuildingController.
        if (!BuildingsController.BlessedBuilding.Builded || !Pay(BlessedBuildingController.GetUpgradeCost()))
        {
            return;
        }
        blessedBuildingController.UpgradeBlessedBuilding();
        Save();
    }

    public void BuyGem()
    {
        // Checked before Pay so that no gold is spent on a refused purchase; if Pay fails, it
        // plays the error sound itself.
        if (!prestigeController.CanBuyGems())
        {
            AudioManager.instance.PlayGUIError();
            return;
        }
        if (Pay(prestigeController.GetGemCost()))
        {
            prestigeController.BuyGem();
            Save();
        }
    }

    /// <summary>
    /// A new prestige level starts the progress over, with the new level's max coins and bonus.
    /// </summary>
    public void UpgradePrestige()
    {
        // The top prestige level and a refusal from the controller both just play the error sound.
        if (PrestigeController.CurrentPrestigeLevelNumber == PrestigeController.MAX_PRESTIGE_LEVEL || !prestigeController.CanUpgradePrestige())
        {
            AudioManager.instance.PlayGUIError();
            return;
        }
        // The prestige level is raised first, so the reset, the PRESTIGE tap bonus and the
        // multipliers all use the new level. The gold is reset as well, which is why the max-coins
        // message is hidden afterwards.
        prestigeController.UpgradePrestige();
        buildingsController.Reset();
        gold.Reset();
        entiromentView.SetUpWorld();
        entiromentView.SetUpCameraAfterPrestigeUpgrade();
        buildingsController.BonusesController.CalculateBonusTapMultiplier(BonusType.PRESTIGE);
        SetUpPowersAndMultipliers();
        blessedBuildingController.Bless();
        guiView.messagesView.HideMaxCoins();
        guiView.bottomPrestigeView.SetUpGemsCount();
        guiView.topPlayGeneralView.DisplayPrestigeAndGems(PrestigeController.CurrentPrestigeLevelNumber, PrestigeController.GetGemsBalance());
        ShowBuilding();
        mascottController.Say(CurrentBuilding.Building);
    }

    public void AcceptDeal()
    {
        merchantController.DisplayAd();
    }

    public void CollectGift()
    {
        // The amount the panel returns is added and saved at once through AddGold.
        AddGold(guiView.giftPanelView.Collect());
    }

    public void CollectOfflineIncome()
    {
        AddGold(guiView.offlineIncomeView.Collect());
    }

    public void ShowSettings()
    {
        settingsView.Show();
    }

    #endregion

    #region Events

    void OnMaxCoins()
    {
        guiView.messagesView.ShowMaxCoins(PrestigeController.MaxCoins.ToShortString());
    }

    void OnBlessBuilding(int buildingID)
    {
        // An ID above 0 shows that building's super power; 0 or less hides it.
        if (buildingID > 0)
        {
            guiView.topSuperPower.Show(buildingID);
        }
        else
        {
            guiView.topSuperPower.Hide();
        }
    }

    void OnEarnGoldAd(long earnGold)
    {
        // During a fight the merchant's offers and gifts are postponed rather than shown over the
        // fight panel; the earned-gold payout and the gift counter are not postponed.
        if (gameState == GameState.FIGHT)
        {
            merchantController.PostponeAd();
            return;
        }
        guiView.adView.DisplayEarnGoldPanel(earnGold);
        mascottController.InstaSay(DialogType.Deal);
    }

    void OnTapBonusAd(int increase)
    {
        if (gameState == GameState.FIGHT)
        {
            merchantController.PostponeAd();
            return;
        }
        guiView.adView.DisplayTapBonusPanel(increase);
        mascottController.InstaSay(DialogType.Deal);
    }

    void OnGiveEarnedGold(long earnedGold)
    {
        AddGold(earnedGold);
        guiView.adView.DisplayGiveEarnedGold(earnedGold);
        mascottController.InstaSay(DialogType.EndDeal);
    }

    void OnUpgradedTapBonus(int increase)
    {
        // Recalculates both MERCHANT multipliers and then the income.
        Recalculate(BonusType.MERCHANT);
        guiView.adView.DisplayUpgradedTapBonus(increase);
        mascottController.InstaSay(DialogType.EndDeal);
    }

    void OnGiveGift(long giftGold)
    {
        if (gameState == GameState.FIGHT)
        {
            merchantController.PostPoneGift();
            return;
        }
        guiView.giftPanelView.Show(giftGold);
        mascottController.InstaSay(DialogType.Gift);
    }

    void OnGiftCounter(int minutes)
    {
        guiView.messagesView.ShowGiftMessage("NEXT GIFT IN " + minutes + " MIN");
    }

    #endregion

    #region Helpers

    void EverySecond()
    {
        // All general buildings' idle income is paid each second, whichever building is shown and
        // even during a fight; it is not saved here.
        if (idlePerSecwBonus > 0)
        {
            gold.Add(idlePerSecwBonus);
        }
        PeopleView people = CurrentStage.peopleView;
        // Floating text appears only for the current building, when it is general, its people are
        // visible and its own idle income is above zero.
        if (people.isActiveAndEnabled && CurrentBuilding.BuildingType == BuildingTypes.GENERAL && CurrentBuilding.IdlePerSec > 0)
        {
            people.DisplayIdle("+" + CurrentBuilding.IdlePerSec.ToShortString());
        }
        DisplayGold();
    }

    void PayOfflineIncome()
    {
        long income = OfflineIncomeHelper.GetOfflineIncome();
        // An income of 0 or less shows no panel.
        if (income > 0)
        {
            guiView.offlineIncomeView.Show(income);
        }
    }

    void FightSecond()
    {
        // Each fight second deals the soldiers' idle power.
        long damage = buildingsController.SoldiersBuildingController.SoldiersIdlePower;
        CurrentStage.zombieView.DisplayIdle("-" + damage.ToShortString());
        AudioManager.instance.PlayFightIdle();
        Damage(damage);
    }

    void Damage(long damage)
    {
        OpponentsController opponents = CurrentBuilding.OpponentsController;
        // Health can go below zero: 30 health hit for 50 becomes -20, and anything at or below 0
        // wins.
        opponents.Health -= damage;
        if (opponents.Health <= 0)
        {
            EndFight(true);
        }
        else
        {
            DisplayFight();
        }
    }

    void DisplayFight()
    {
        OpponentsController opponents = CurrentBuilding.OpponentsController;
        // Ceiling shows 1 while 0.2 s remain, and the cast to float avoids integer division: 250
        // of 1000 health gives 0.25.
        guiView.topFightView.Display((int)Math.Ceiling(fightTimeLeft), (float)opponents.Health / opponents.StartingHealth);
    }

    /// <summary>
    /// A victory clears the building, so it can be built; a defeat leaves the zombies their health.
    /// </summary>
    void EndFight(bool won)
    {
        // Setting PLAY first makes Update's second check skip the timeout. ShowBuilding at the end
        // replaces the pre-fight panel, which after a win becomes the build panel.
        gameState = GameState.PLAY;
        guiView.topFightView.gameObject.SetActive(false);
        guiView.messagesView.ShowFightEndMessage(won);
        if (won)
        {
            CurrentBuilding.OpponentsController.DestroyOpponents();
            CurrentStage.zombieView.Die();
            Save();
            SetUpPowersAndMultipliers();
            mascottController.InstaSay(DialogType.FightWon);
        }
        else
        {
            CurrentStage.zombieView.ZombieWon();
            CurrentBuilding.OpponentsController.ResetHealth();
            mascottController.InstaSay(DialogType.FightLose);
        }
        ShowBuilding();
    }

    void ChangedBuilding()
    {
        AudioManager.instance.PlayGuiSlideClip();
        // The new building's IdlePerSec must be recalculated before it is shown.
        UpdateIncome();
        ShowBuilding();
    }

    void UpgradedBuilding()
    {
        // Saves, recalculates the ACHIEVEMENT bonus together with the income, and redraws the
        // panel.
        Save();
        Recalculate(BonusType.ACHIEVEMENT);
        ShowBuilding();
    }

    /// <summary>
    /// Upgrades a skill of the police or the gym, then the powers and the bonuses that rest on it.
    /// </summary>
    void UpgradeResearch(Skill skill, Action show)
    {
        // After the level changes, the soldiers and the gym are set up again so their powers
        // reflect it before the GENERAL_RESEARCH and ACHIEVEMENT bonuses are recalculated; show
        // then redraws the calling panel.
        if (!PayUpgrade(skill))
        {
            return;
        }
        SkillHelper.Upgrade(skill);
        buildingsController.SoldiersBuildingController.SetUpSoldiers();
        buildingsController.GeneralResearchBuildingController.SetUp();
        Save();
        Recalculate(BonusType.GENERAL_RESEARCH);
        Recalculate(BonusType.ACHIEVEMENT);
        show();
    }

    void Recalculate(BonusType bonus)
    {
        // Recalculates both multipliers of one bonus type, then the income that depends on them.
        buildingsController.BonusesController.CalculateBonusTapMultiplier(bonus);
        buildingsController.BonusesController.CalculateBonusIdleMultiplier(bonus);
        UpdateIncome();
    }

    void UpdateIncome()
    {
        // Only the current building's IdlePerSec is recalculated, and EverySecond shows that value
        // above the people.
        CurrentBuilding.CalculateIdlePerSec();
        blessedBuildingController.CalculateBlessedTapPower();
        // Each general building's idle with the bonus multiplier, as its own panel shows it.
        idlePerSecwBonus = BuildingsController.Buildings
            .Where(b => b.BuildingType == BuildingTypes.GENERAL)
            .Sum(b => (long)(SkillHelper.CalculatePower(b.Idle) * BonusesController.BonusIdleMultiplier));
        // Each building's share is truncated before summing: idle powers 7 and 7 at a multiplier
        // of 1.5 give 10 + 10 = 20, not 21.
        guiView.topPlayGeneralView.DisplayGoldPerSec(idlePerSecwBonus.ToShortString());
        DisplayGold();
    }

    /// <summary>
    /// The current building's bottom panel: the fight while zombies stand, then building, then the
    /// panel of its type; with the top and the arrows.
    /// </summary>
    void ShowBuilding()
    {
        CurrentBuildingController building = CurrentBuilding;
        guiView.HideBottomPanels();
        // The top bar and the arrows are set before the early returns, so they are refreshed in
        // every case.
        guiView.topPlayGeneralView.SetUp(building.Building.Name, gold.Quantity.ToShortString(), idlePerSecwBonus.ToShortString());
        guiView.nextPrevView.Show(buildingsController.HasNextBuilding(), buildingsController.HasPreviousBuilding());
        // The checks run in order: standing zombies get the pre-fight panel, then an unbuilt
        // building gets the build panel, and only then is the panel chosen by type. A type not in
        // the switch leaves every bottom panel hidden.
        if (!building.OpponentsController.Destroyed)
        {
            guiView.bottomPreFightView.SetUp();
            return;
        }
        if (!building.Builded)
        {
            guiView.bottomBuildView.SetUp(building.Building.Cost.ToShortString());
            return;
        }
        switch (building.BuildingType)
        {
            case BuildingTypes.GENERAL:
                guiView.bottomPlayGeneralView.SetUp(building.Building.Tap.Level, building.Building.Tap.MaxLevel, building.TapUpgradeCost,
                    building.Building.Idle.Level, building.IdleUpgradeCost);
                guiView.bottomPlayGeneralView.SetUpImages(building.BuildingID);
                break;
            case BuildingTypes.SOLDIERS_RESEARCH:
                guiView.bottomResearchView.SetUp();
                break;
            case BuildingTypes.GENERAL_RESEARCH:
                guiView.bottomResearchGeneralView.SetUp();
                break;
            case BuildingTypes.ACHIEVEMENTS:
                guiView.bottomAchievementsView.SetUp();
                break;
            case BuildingTypes.BLESSED:
                guiView.bottomSuperpowerView.SetUp();
                break;
            case BuildingTypes.PRESTIGE:
                guiView.bottomPrestigeView.SetUpPrestigePanel();
                break;
        }
    }

    void DisplayGold()
    {
        guiView.topPlayGeneralView.DisplayGold(gold.Quantity.ToShortString());
    }

    void AddGold(long amount)
    {
        gold.Add(amount);
        // Unlike a tap, added gold is saved at once.
        gold.SaveGold();
        DisplayGold();
    }

    bool PayUpgrade(Skill skill)
    {
        // At the maximum level the upgrade is refused before any cost is calculated.
        if (skill.Level >= skill.MaxLevel)
        {
            AudioManager.instance.PlayGUIError();
            return false;
        }
        return Pay(SkillHelper.CalculateCost(skill));
    }

    /// <summary>
    /// Pays from the gold when it suffices, else plays the error sound.
    /// </summary>
    bool Pay(long cost)
    {
        // A cost equal to the gold is paid: with 100 gold, a cost of 100 leaves 0, while 101 plays
        // the error sound.
        if (gold.Quantity < cost)
        {
            AudioManager.instance.PlayGUIError();
            return false;
        }
        gold.Subtract(cost);
        AudioManager.instance.PlayGUITouch();
        DisplayGold();
        return true;
    }

    void Save()
    {
        // Saves the gold and the buildings together.
        gold.SaveGold();
        buildingsController.Save();
    }

    static int Percent(double multiplier)
    {
        // Converts a multiplier to whole percent: 1.07 gives 107; Math.Round rounds an exact
        // midpoint to the even number.
        return (int)Math.Round(multiplier * 100);
    }

    #endregion
}
