/*
 * Builds the game's scenes and assets in code. Host.Start registers Splash, MainScene and Demos as
 * scenes 0 to 2 and calls Resources once before the first load. Each builder makes named
 * GameObjects through the small helpers at the end: Obj creates and parents an object, Add puts
 * one component on a fresh object, and Label and ButtonWith attach a Text. The builder then
 * assigns the components' public fields so the scripts find their references. MainScene goes from
 * camera, audio and the thirteen stages to the GUI panels and overlay pools, and creates
 * GameController last so every view it is handed already exists.
 */
using System;
using System.Linq;
using BitStrap.Examples;
using ClickerCore;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// The scenes as the editor lays them out: their objects, components and Inspector fields, and the
/// assets that the scripts load from Resources.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// This is the number of stages and building ids. The stage loop, the sprite loop and the
    /// length of zombieCounts all rely on it, so all three must change together.
    /// </summary>
    const int buildingCount = 13;

    /// <summary>
    /// As many zombies on each stage as its building's Opponents.Quantity in StorageHelper.CreateBuildings.
    /// </summary>
    static readonly int[] zombieCounts = { 0, 0, 3, 4, 5, 5, 5, 5, 5, 5, 5, 5, 5 };

    /// <summary>
    /// These are the soldier prefab names. Resources registers each one under Soldiers/.
    /// </summary>
    static readonly string[] soldiers = { "SimplePeople_RiotCop_Black", "SimplePeople_RiotCop_Brown", "SimplePeople_RiotCop_White" };

    /// <summary>
    /// Registers the assets that scripts load by path: one soldier prefab per name and two sprites
    /// per building id.
    /// </summary>
    public static void Resources()
    {
        foreach (string soldier in soldiers)
        {
            var prefab = new GameObject(soldier);
            // Each prefab also gets an Animator, because FighterManager.Awake reads one from its
            // own object.
            prefab.AddComponent<FighterManager>();
            prefab.AddComponent<Animator>();
            UnityEngine.Resources.Add("Soldiers/" + soldier, prefab);
        }
        for (int id = 1; id <= buildingCount; id++)
        {
            // For each id from 1 to 13 there is an Idle sprite and a Tap sprite under
            // GUI/BottomGeneral. The sprite name repeats the last part of the path.
            UnityEngine.Resources.Add("GUI/BottomGeneral/Idle/" + id, new Sprite { name = "Idle/" + id });
            UnityEngine.Resources.Add("GUI/BottomGeneral/Tap/" + id, new Sprite { name = "Tap/" + id });
        }
    }

    public static void Splash()
    {
        Obj("Splash").AddComponent<SplashController>();
    }

    public static void MainScene()
    {
        var camera = Add<Camera>("Main Camera", null);
        // The camera gets the MainCamera tag, so anything that looks up the main camera by tag
        // finds this object.
        camera.tag = "MainCamera";
        camera.gameObject.AddComponent<SetFog>();
        // The mascot is a child of the camera, so it follows the camera from stage to stage.
        var mascott = Add<MascottManager>("Mascott", camera.gameObject);
        mascott.sayClip = Clip("sheriff voice");

        var audio = Add<AudioManager>("Audio", null);
        // Each audio source sits on its own child of Audio, so every channel has a separate
        // object.
        audio.musicAudioSource = Source("Music", audio.gameObject);
        audio.tapAudioSource = Source("Tap", audio.gameObject);
        audio.tapAudioSource.clip = Clip("tap");
        audio.guiAudioSource = Source("GUI", audio.gameObject);
        audio.idleAudioSource = Source("Fight", audio.gameObject);
        audio.sheriffAudioSource = Source("Sheriff", audio.gameObject);
        audio.stormAudioSource = Source("Storm", audio.gameObject);
        audio.guiTouchClip = Clip("gui touch");
        audio.guiSlideClip = Clip("gui slide");
        audio.guiErrorClip = Clip("gui error");
        audio.fightTapClip = Clip("fight tap");
        audio.fightIdleClip = Clip("fight idle");

        var ads = Obj("Ads");
        ads.AddComponent<AdsAdincube>();
        ads.AddComponent<AdsManager>();
        var store = Obj("Store");
        store.AddComponent<SoomlaStart>();
        store.AddComponent<IAPManager>();

        var world = Obj("Environment");
        // Stages are built with ids 1 to 13 in order, so they become the Environment's children in
        // that order.
        for (int id = 1; id <= buildingCount; id++)
        {
            Stage(world, id);
        }
        // On an active object, AddComponent runs Awake at once. The stages are created first so
        // that anything EntiromentView's Awake reads from its children is already in place.
        var environment = world.AddComponent<EntiromentView>();

        var gui = Obj("GUI");
        gui.AddComponent<GEAnimSystem>();
        var guiView = gui.AddComponent<GUIView>();
        environment.guiView = guiView;
        guiView.topPlayGeneralView = Top(gui);
        guiView.topFightView = TopFight(gui);
        guiView.nextPrevView = Add<TopNextPrevView>("Arrows", gui);
        // The arrow buttons are passed as their GameObjects rather than as Button components.
        guiView.nextPrevView.next = ButtonWith("Next", guiView.nextPrevView.gameObject, ">").gameObject;
        guiView.nextPrevView.prev = ButtonWith("Previous", guiView.nextPrevView.gameObject, "<").gameObject;
        // Each of these three pools holds five Text objects, and each Text carries a
        // TapTextManager.
        guiView.midPlayGeneralView = Pool<GuiMidPlayGeneralView>("Tap Texts", gui, 5, typeof(TapTextManager));
        guiView.fighTapView = Pool<GuiFightTapView>("Fight Tap Texts", gui, 5, typeof(TapTextManager));
        guiView.midSuperTapView = Pool<GuiMidSuperTap>("Super Tap Texts", gui, 5, typeof(TapTextManager));
        guiView.topSuperPower = Add<topSuperPowerView>("Super Power", gui);
        guiView.topSuperPower.building = Add<Image>("Blessed Building", guiView.topSuperPower.gameObject);
        guiView.topSuperPower.thunder = Add<Image>("Thunder", guiView.topSuperPower.gameObject);
        guiView.messagesView = Messages(gui);
        guiView.bottomPlayGeneralView = BottomGeneral(gui);
        guiView.bottomBuildView = Add<GuiBottomBuildView>("Bottom Build", gui);
        ButtonWith("Build", guiView.bottomBuildView.gameObject, "BUILD");
        guiView.bottomBuildView.costText = Label("Cost", guiView.bottomBuildView.gameObject);
        guiView.bottomPreFightView = Add<GuiBottomPreFightView>("Bottom Pre Fight", gui);
        ButtonWith("Fight", guiView.bottomPreFightView.gameObject, "FIGHT THE ZOMBIES");
        guiView.bottomResearchView = Police(gui);
        guiView.bottomResearchGeneralView = Gym(gui);
        guiView.bottomAchievementsView = Achievements(gui);
        guiView.bottomPrestigeView = Prestige(gui);
        guiView.bottomSuperpowerView = Superpower(gui);
        guiView.adView = Sheriff(gui);
        // Passing false creates the panel inactive. The gift, rate-us, offline-income,
        // cross-promo, settings, top-fight and sheriff-offer panels all start hidden until shown.
        guiView.giftPanelView = Add<GiftPanelView>("Gift", gui, false);
        guiView.giftPanelView.amountText = Label("Gold", guiView.giftPanelView.gameObject);
        ButtonWith("Collect", guiView.giftPanelView.gameObject, "COLLECT");
        guiView.rateUSView = Add<RateUsView>("Rate Us", gui, false);
        Label("Title", guiView.rateUSView.gameObject, "ENJOYING THE TOWN? RATE US!");
        guiView.rateUSView.laterButton = ButtonWith("Later", guiView.rateUSView.gameObject, "LATER");
        guiView.rateUSView.rateButton = ButtonWith("Rate", guiView.rateUSView.gameObject, "RATE");
        guiView.offlineIncomeView = Add<OfflineIncomeView>("Offline Income", gui, false);
        guiView.offlineIncomeView.amountText = Label("Income", guiView.offlineIncomeView.gameObject);
        ButtonWith("Collect", guiView.offlineIncomeView.gameObject, "COLLECT");
        guiView.crossPromo = Add<CrossPromo>("Cross Promo", gui, false);
        var settings = Settings(gui);
        var hand = Add<TutorialHandView>("Tutorial Hand", gui);
        hand.gameObject.AddComponent<Animator>();
        hand.handsObject = Obj("Hands", hand.gameObject);

        var overlay = Obj("Overlay");
        // The overlay pools hold ten texts each, with IdleTextTween as their behaviour.
        Pool<IdleTextManager>("Idle Texts", overlay, 10, typeof(IdleTextTween));
        Pool<GuiFigtIdleView>("Fight Idle Texts", overlay, 10, typeof(IdleTextTween));
        var container = Obj("Idle Text General", overlay);
        Label("Text", container).gameObject.AddComponent<Animator>();
        // The container gets its component only after its Label exists, so the Text is already a
        // child when Awake runs.
        container.AddComponent<IdleTextGeneralContainer>();

        var dialogs = Obj("Mascott Controller");
        dialogs.AddComponent<DialogsController>();
        // GameController comes last and its fields are filled after AddComponent returns. The
        // references are therefore missing during its Awake but set before its Start.
        var game = Add<GameController>("Game", null);
        game.guiView = guiView;
        game.entiromentView = environment;
        // MascottController shares its object with DialogsController, so a GetComponent call on
        // either one reaches the other.
        game.mascottController = dialogs.AddComponent<MascottController>();
        game.merchantController = Add<MerchantController>("Sheriff", null);
        game.blessedBuildingController = Add<BlessedBuildingController>("Blessing", null);
        game.settingsView = settings;
    }

    /// <summary>
    /// The demos of SecurePlayerPrefs and BitStrap. The host copies a MyGraph as the engine does when it
    /// loads an asset, and prints the copy.
    /// </summary>
    public static void Demos()
    {
        Obj("Secure PlayerPrefs Demo").AddComponent<SecurePlayerPrefsDemo>();
        var bodyA = Obj("Body A");
        bodyA.AddComponent<Rigidbody>();
        Add<ComponentExtensionsExample>("Component Example", bodyA);
        var bodyB = Obj("Body B");
        bodyB.AddComponent<Rigidbody>();
        Add<GameObjectExtensionsExample>("GameObject Example", bodyB);

        // The graph has three nodes; the second and third both take the first node as input.
        var graph = ScriptableObject.CreateInstance<MyGraph>();
        var first = new MyGraphNode { x = 0, y = 0, value = 1 };
        graph.nodes.Add(first);
        graph.nodes.Add(new MyGraphNode { x = 1, y = 0, value = 2, input = first });
        graph.nodes.Add(new MyGraphNode { x = 2, y = 1, value = 3, input = first });
        // In the output, a node's input prints as its 1-based position in the copy's list, found
        // by reference. An input that is not the same object as one of the copy's entries gives
        // IndexOf -1 and prints as node 0.
        MyGraph copy = Object.Instantiate(graph);
        Debug.Log("MyGraph copy: " + string.Join("; ", copy.nodes.Select(n => "node (" + n.x + ", " + n.y + ") value " + n.value
            + " input " + (n.input == null ? "none" : "node " + (copy.nodes.IndexOf(n.input) + 1)))));
    }

    /// <summary>
    /// Builds one stage under world: a camera position, a building, three people, its zombies and
    /// any stage-specific extras.
    /// </summary>
    static void Stage(GameObject world, int id)
    {
        var stage = Obj("Stage " + id, world);
        // Stages are spaced 30 units apart along x: stage 1 sits at 0 and stage 13 at 360.
        stage.transform.localPosition = new Vector3(30f * (id - 1), 0f, 0f);
        stage.AddComponent<StageView>().stageID = id;
        var position = Add<StagePosition>("Camera Position", stage);
        position.transform.localPosition = new Vector3(0f, 6f, -20f);
        // The camera position gets an empty route array, so it never holds null.
        position.nextRoute = new Transform[0];
        Add<BuildingView>("Building", stage);
        var people = Obj("People", stage);
        for (int i = 0; i < 3; i++)
        {
            var person = Add<PersonManager>("Person " + (i + 1), people);
            person.gameObject.AddComponent<Animator>();
            // The three people stand at x -2, 0 and 2, which is 2i - 2.
            person.transform.localPosition = new Vector3(2f * i - 2f, 0f, -4f);
            person.animatePerson = true;
            person.changeIdleAnim = true;
            // The animation type is (id + i) modulo Count. Stage 1 therefore gives its people
            // types 1, 2 and 3 modulo Count, and each next stage shifts the set by one.
            person.animationType = (PersonManager.AnimationType)((id + i) % (int)PersonManager.AnimationType.Count);
        }
        people.AddComponent<PeopleView>();
        var zombies = Obj("Zombies", stage);
        // The zombie count comes from zombieCounts[id - 1], so a stage with a count of 0 keeps an
        // empty Zombies object.
        for (int i = 0; i < zombieCounts[id - 1]; i++)
        {
            var zombie = Add<Zombie>("Zombie " + (i + 1), zombies);
            zombie.gameObject.AddComponent<Animator>();
            // With five zombies, 1.5i - 3 places them at x -3, -1.5, 0, 1.5 and 3.
            zombie.transform.localPosition = new Vector3(1.5f * i - 3f, 0f, -6f);
        }
        zombies.AddComponent<ZombieView>();
        // Only stage 1 gets the Dust object, only stage 8 the rotating sign and only stage 12 the
        // thunder effect.
        if (id == 1)
        {
            Obj("Dust", stage).AddComponent<SetNotActive>();
        }
        if (id == 8)
        {
            Add<MC_AutoRotate>("Sign", stage).rotation = new Vector3(0f, 90f, 0f);
        }
        if (id == 12)
        {
            var thunder = Obj("Thunder", stage);
            thunder.AddComponent<ParticleSystem>();
            thunder.AddComponent<CFX_AutoStopLoopedEffect>();
            thunder.AddComponent<CFX_Demo_Translate>();
            thunder.AddComponent<ThundersManager>();
        }
    }

    static GuiTopPlayGeneralView Top(GameObject gui)
    {
        var top = Add<GuiTopPlayGeneralView>("Top", gui);
        top.buildingNameTxt = Label("Building", top.gameObject);
        top.goldTxt = Label("Gold", top.gameObject);
        top.goldPerSecTxt = Label("Gold Per Sec", top.gameObject);
        top.topPrestigeIconsView = Add<TopPrestigeIconsView>("Prestige Icons", top.gameObject);
        top.topPrestigeIconsView.gameObject.AddComponent<GEAnim>();
        // The gems and prestige labels sit under the prestige icons, so they share that object's
        // active state.
        top.gemsText = Label("Gems", top.topPrestigeIconsView.gameObject);
        top.prestigeText = Label("Prestige", top.topPrestigeIconsView.gameObject);
        return top;
    }

    static GuiTopFightView TopFight(GameObject gui)
    {
        var fight = Add<GuiTopFightView>("Top Fight", gui, false);
        fight.timeTxt = Label("Time", fight.gameObject);
        fight.healthBar = Add<Slider>("Health Slider", fight.gameObject);
        // The energy bar also gets a Text, so Host's show command prints it.
        fight.bar = Add<EnergyBar>("Health", fight.gameObject);
        fight.bar.gameObject.AddComponent<Text>();
        return fight;
    }

    static GuiMessagesView Messages(GameObject gui)
    {
        var messages = Add<GuiMessagesView>("Messages", gui);
        messages.doubleCoinsText = Label("Double Coins", messages.gameObject, "DOUBLE COINS!");
        messages.counterText = Label("Counter", messages.gameObject);
        messages.fightEndText = Label("Fight End", messages.gameObject);
        messages.maxCoinsText = Label("Max Coins", messages.gameObject);
        messages.giftText = Label("Next Gift", messages.gameObject);
        // The mascot's label carries mascottexttext on the same object as its Text.
        Label("Mascott", messages.gameObject).gameObject.AddComponent<mascottexttext>();
        return messages;
    }

    static GuiBottomPlayGeneralView BottomGeneral(GameObject gui)
    {
        var general = Add<GuiBottomPlayGeneralView>("Bottom General", gui);
        general.tapLevelText = Label("Tap Level", general.gameObject);
        general.idleLeveltext = Label("Idle Level", general.gameObject);
        general.peopleImg = Add<Image>("People", general.gameObject);
        general.buildImg = Add<Image>("Building", general.gameObject);
        general.tapUpgradeGameObject = Obj("Tap Upgrade", general.gameObject);
        general.tapUpgradeCostText = Label("Cost", general.tapUpgradeGameObject);
        general.idleUpgradeGameObject = Obj("Idle Upgrade", general.gameObject);
        general.idleUpgradeCostText = Label("Cost", general.idleUpgradeGameObject);
        return general;
    }

    static GuiBottomResearchView Police(GameObject gui)
    {
        var police = Add<GuiBottomResearchView>("Bottom Police", gui);
        ButtonWith("Research", police.gameObject, "RESEARCH");
        police.researchPanel = Obj("Research", police.gameObject);
        police.tapLevelText = Label("Tap Level", police.researchPanel);
        police.tapDamageText = Label("Tap Damage", police.researchPanel);
        police.tapUpgradeCostText = Label("Tap Cost", police.researchPanel);
        police.tapUpgradeDamageText = Label("Tap Upgrade", police.researchPanel);
        police.idleLevelText = Label("Idle Level", police.researchPanel);
        police.idleDamageText = Label("Idle Damage", police.researchPanel);
        police.idleUpgradeCostText = Label("Idle Cost", police.researchPanel);
        police.idleUpgradeDamageCost = Label("Idle Upgrade", police.researchPanel);
        return police;
    }

    static GuiBottomResearchGeneralView Gym(GameObject gui)
    {
        var gym = Add<GuiBottomResearchGeneralView>("Bottom Gym", gui);
        ButtonWith("Research", gym.gameObject, "RESEARCH");
        gym.researchPanel = Obj("Research", gym.gameObject);
        gym.tapLevelText = Label("Tap Level", gym.researchPanel);
        gym.tapPowerText = Label("Tap Power", gym.researchPanel);
        gym.tapUpgradeCostText = Label("Tap Cost", gym.researchPanel);
        gym.tapUpgradePowerText = Label("Tap Upgrade", gym.researchPanel);
        gym.idleLevelText = Label("Idle Level", gym.researchPanel);
        gym.idlePowerText = Label("Idle Power", gym.researchPanel);
        gym.idleUpgradeCostText = Label("Idle Cost", gym.researchPanel);
        gym.idleUpgradePowerCost = Label("Idle Upgrade", gym.researchPanel);
        return gym;
    }

    static GuiBottomAchievementsView Achievements(GameObject gui)
    {
        var achievements = Add<GuiBottomAchievementsView>("Bottom Achievements", gui);
        ButtonWith("Medals", achievements.gameObject, "MEDALS");
        achievements.blackMedal = new Sprite { name = "black medal" };
        achievements.bronzeMedal = new Sprite { name = "bronze medal" };
        achievements.silverMedal = new Sprite { name = "silver medal" };
        achievements.goldMedal = new Sprite { name = "gold medal" };
        achievements.panel = Add<ChildPanel>("Medals Panel", achievements.gameObject);
        // Each AchievementType value gets one entry, named after that value and holding its own
        // image and four labels.
        foreach (AchievementType type in Enum.GetValues(typeof(AchievementType)))
        {
            var achievement = Add<GuiAchievement>(type.ToString(), achievements.panel.gameObject);
            achievement.achievementType = type;
            achievement.medalImage = Add<Image>("Medal", achievement.gameObject);
            achievement.titleTxt = Label("Title", achievement.gameObject);
            achievement.descriptionTxt = Label("Description", achievement.gameObject);
            achievement.percentAddText = Label("Bonus", achievement.gameObject);
            achievement.skillTypeText = Label("Skill", achievement.gameObject);
        }
        return achievements;
    }

    static GuiBottomPrestigeView Prestige(GameObject gui)
    {
        var prestige = Add<GuiBottomPrestigeView>("Bottom Prestige", gui);
        // Each sub-panel is a ChildPanel with its labels as children, so hiding the panel hides
        // all of them.
        prestige.prestigePanel = Add<ChildPanel>("Prestige", prestige.gameObject);
        prestige.prestigePanel.gameObject.AddComponent<PrestigePanel>();
        prestige.levelText = Label("Level", prestige.prestigePanel.gameObject);
        prestige.bonusText = Label("Bonus", prestige.prestigePanel.gameObject);
        prestige.maxCoinsText = Label("Max Coins", prestige.prestigePanel.gameObject);
        prestige.upgradeCostGems = Label("Upgrade Cost", prestige.prestigePanel.gameObject);
        prestige.gemsCountText = Label("Gems", prestige.prestigePanel.gameObject);
        prestige.buyGemPanel = Add<ChildPanel>("Buy Gem", prestige.gameObject);
        prestige.gemCostInCoins = Label("Cost", prestige.buyGemPanel.gameObject);
        prestige.buyMoreGemsPanel = Add<ChildPanel>("Buy More Gems", prestige.gameObject);
        prestige.sixGemsCost = Label("6 Gems", prestige.buyMoreGemsPanel.gameObject);
        prestige.fifteenGemsCost = Label("15 Gems", prestige.buyMoreGemsPanel.gameObject);
        prestige.fourtyGemsCost = Label("40 Gems", prestige.buyMoreGemsPanel.gameObject);
        prestige.hundredGemsCost = Label("100 Gems", prestige.buyMoreGemsPanel.gameObject);
        prestige.maxPrestigePanel = Add<ChildPanel>("Max Prestige", prestige.gameObject);
        Label("Title", prestige.maxPrestigePanel.gameObject, "YOU REACHED THE MAX PRESTIGE!");
        return prestige;
    }

    static GuiBottomSuperpowerView Superpower(GameObject gui)
    {
        var superpower = Add<GuiBottomSuperpowerView>("Bottom Superpower", gui);
        ButtonWith("Superpower", superpower.gameObject, "SUPERPOWER");
        superpower.panel = Add<ChildPanel>("Superpower Panel", superpower.gameObject);
        superpower.buildingNameText = Label("Building", superpower.panel.gameObject);
        superpower.levelText = Label("Level", superpower.panel.gameObject);
        superpower.bonusTapText = Label("Bonus", superpower.panel.gameObject);
        superpower.timeLeftText = Label("Time Left", superpower.panel.gameObject);
        superpower.upgradeCostText = Label("Upgrade Cost", superpower.panel.gameObject);
        return superpower;
    }

    static AdView Sheriff(GameObject gui)
    {
        var sheriff = Add<AdView>("Sheriff Offer", gui, false);
        sheriff.titleTxt = Label("Title", sheriff.gameObject);
        sheriff.descTitleTxt = Label("Description Title", sheriff.gameObject);
        sheriff.descTxt = Label("Description", sheriff.gameObject);
        sheriff.acceptButton = ButtonWith("Accept", sheriff.gameObject, "DEAL");
        sheriff.thanksButton = ButtonWith("Thanks", sheriff.gameObject, "THANKS");
        sheriff.closeButton = ButtonWith("Close", sheriff.gameObject, "NO, THANKS");
        return sheriff;
    }

    static SettingsView Settings(GameObject gui)
    {
        var settings = Add<SettingsView>("Settings", gui, false);
        // The newline here prints as a space in Host's show output.
        settings.compassDescriptionText = Label("Compass", settings.gameObject, "BUY THE COMPASS\nx2 COINS AND NO ADS");
        settings.compassCostText = Label("Compass Price", settings.gameObject);
        settings.buyCompassButton = ButtonWith("Buy Compass", settings.gameObject, "BUY");
        settings.musicNotPlayingImg = Add<Image>("Music Off", settings.gameObject);
        // The image objects also get a Text, so their state shows up as readable words in the show
        // output.
        settings.musicNotPlayingImg.gameObject.AddComponent<Text>().text = "MUSIC OFF";
        settings.soundNotPlayingImg = Add<Image>("Sound Off", settings.gameObject);
        settings.soundNotPlayingImg.gameObject.AddComponent<Text>().text = "SOUND OFF";
        return settings;
    }

    /// <summary>
    /// Creates a component of type T, then size children named Text 1 to Text size. Each child
    /// carries a Text plus the textBehaviour component, which is added by its Type.
    /// </summary>
    static T Pool<T>(string name, GameObject parent, int size, Type textBehaviour) where T : Component
    {
        var pool = Add<T>(name, parent);
        for (int i = 1; i <= size; i++)
        {
            Add<Text>("Text " + i, pool.gameObject).gameObject.AddComponent(textBehaviour);
        }
        return pool;
    }

    static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null)
        {
            // SetParent with false keeps the local transform, so positions set afterwards are
            // offsets from the parent.
            go.transform.SetParent(parent.transform, false);
        }
        // An inactive object also hides all of its children in the hierarchy.
        go.SetActive(active);
        return go;
    }

    static T Add<T>(string name, GameObject parent, bool active = true) where T : Component
    {
        return Obj(name, parent, active).AddComponent<T>();
    }

    /// <summary>
    /// Labels start empty unless text is given; the views fill them in later.
    /// </summary>
    static Text Label(string name, GameObject parent, string text = "")
    {
        var label = Add<Text>(name, parent);
        label.text = text;
        return label;
    }

    static Button ButtonWith(string name, GameObject parent, string label)
    {
        var button = Add<Button>(name, parent);
        // The caption is a Text on the button's own object, so the show command prints it at the
        // button's path.
        button.gameObject.AddComponent<Text>().text = label;
        return button;
    }

    static AudioSource Source(string name, GameObject parent)
    {
        return Add<AudioSource>(name, parent);
    }

    static AudioClip Clip(string name)
    {
        // A clip made this way has only a name.
        return new AudioClip { name = name };
    }
}
