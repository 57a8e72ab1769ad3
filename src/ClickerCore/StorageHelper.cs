/*
 * Saves and loads the game state: gold, buildings, merchant, achievements and prestige. Each is
 * written with BinaryFormatter to its own .gd file under Unity's Application.persistentDataPath.
 * Each Load method returns the stored object when the file exists and can be read. A missing file
 * or a deserialization error, which is written with Console.WriteLine, gives a default object
 * instead. Buildings, achievements, merchant and prestige also fall back to the matching Create
 * method when the result is empty or null. Reset overwrites all five files with these defaults.
 * The Save methods are extension methods, so callers can write gold.SaveGold().
 */
using ClickerCore.Model;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

namespace ClickerCore
{
public static class StorageHelper
{
  /// <summary>
  /// Lementesi allapot ujra inicializalasa
  /// </summary>
  public static void Reset()
  {
    // Writes a fresh default object for each of the five files. CreateBuildings already writes
    // buildings.gd itself, and SaveBuildings then writes the same list again.
    SaveGold(new Gold());
    SaveBuildings(CreateBuildings());
    SaveAchievements(CreateAchievements());
    SaveMerchant(CreateMerchant());
    SavePrestige(CreatePrestige());
  }

  /// <summary>
  /// Gold mentesenek beolvasasa
  /// </summary>
  /// <returns>Jatekos gold-ja</returns>
  public static Gold LoadGold()
  {
    Gold gold = new Gold();
    // A missing gold.gd leaves the new Gold() from above as the result. Nothing is written back to
    // disk here.
    if (File.Exists(Application.persistentDataPath + "/gold.gd"))
    {
      BinaryFormatter bf = new BinaryFormatter();
      FileStream file = File.Open(Application.persistentDataPath + "/gold.gd", FileMode.Open);
      if (file != null)
      {
        try
        {
          // The cast with "as" gives null, not an exception, when the file holds some other type.
          gold = bf.Deserialize(file) as Gold;
        }
        catch(Exception e)
        {
          Console.WriteLine("Deserialize Exception: " + e.Message);
          // A corrupt file results in a fresh Gold, and the bad file stays on disk until the next
          // SaveGold.
          gold = new Gold();
        }
      }

      // Reached after both success and caught failure, so the stream is closed in either case.
      file.Close();
    }
    return gold;
  }

  /// <summary>
  /// Buildings mentesenek beolvasasa
  /// </summary>
  /// <returns>Buildinsg lista</returns>
  public static List<Building> LoadBuildings()
  {
    List<Building> buildings = new List<Building>();
    if (File.Exists(Application.persistentDataPath + "/buildings.gd"))
    {
      BinaryFormatter bf = new BinaryFormatter();
      FileStream file = File.Open(Application.persistentDataPath + "/buildings.gd", FileMode.Open);
      if (file != null)
      {
        try
        {
          buildings = bf.Deserialize(file) as List<Building>;
        }
        catch (Exception e)
        {
          Console.WriteLine("Deserialize Exception: " + e.Message);
          buildings = new List<Building>();
        }
      }

      file.Close();
    }
    // An empty list, whether from an empty file or from a failed read, is replaced by the default
    // buildings. CreateBuildings also saves that list to disk.
    if (buildings.Count <= 0)
    {
      buildings = CreateBuildings();
    }
    return buildings;
  }

  /// <summary>
  /// Merchant mentesenek beolvasasa
  /// </summary>
  /// <returns>merchant</returns>
  public static Merchant LoadMerchant()
  {
    Merchant merchant = new Merchant();
    if (File.Exists(Application.persistentDataPath + "/merchant.gd"))
    {
      BinaryFormatter bf = new BinaryFormatter();
      FileStream file = File.Open(Application.persistentDataPath + "/merchant.gd", FileMode.Open);
      if (file != null)
      {
        try
        {
          merchant = bf.Deserialize(file) as Merchant;
        }
        catch (Exception e)
        {
          Console.WriteLine("Deserialize Exception: " + e.Message);
          merchant = new Merchant();
        }
      }

      file.Close();
    }
    // Null is handled here, so a merchant.gd holding another type also falls back to the default.
    if(merchant == null)
    {
      merchant = CreateMerchant();
    }
    return merchant;
  }

  /// <summary>
  /// Achievement mentesek beolvasasa
  /// </summary>
  /// <returns>Achievement lista</returns>
  public static List<Achievement> LoadAchievements()
  {
    List<Achievement> achievements = new List<Achievement>();
    if (File.Exists(Application.persistentDataPath + "/achievements.gd"))
    {
      BinaryFormatter bf = new BinaryFormatter();
      FileStream file = File.Open(Application.persistentDataPath + "/achievements.gd", FileMode.Open);
      if (file != null)
      {
        try
        {
          achievements = bf.Deserialize(file) as List<Achievement>;
        }
        catch (Exception e)
        {
          Console.WriteLine("Deserialize Exception: " + e.Message);
          achievements = new List<Achievement>();
        }
      }
      file.Close();
    }
    // An empty or unreadable list is replaced by the defaults. Unlike buildings, these defaults
    // are not saved here; they reach disk only on a later SaveAchievements.
    if (achievements.Count <= 0)
    {
      achievements = CreateAchievements();
    }
    return achievements;
  }

  /// <summary>
  /// Prestige-hez tartozo mentesek beolvasasa
  /// </summary>
  /// <returns></returns>
  public static Prestige LoadPrestige()
  {
    // Starts as null rather than a default object, so the check below covers a missing file, a
    // failed read and a wrong type alike.
    Prestige prestige = null;
    if (File.Exists(Application.persistentDataPath + "/prestige.gd"))
    {
      BinaryFormatter bf = new BinaryFormatter();
      FileStream file = File.Open(Application.persistentDataPath + "/prestige.gd", FileMode.Open);
      if (file != null)
      {
        try
        {
          prestige = bf.Deserialize(file) as Prestige;
        }
        catch (Exception e)
        {
          Console.WriteLine("Deserialize Exception: " + e.Message);
        }
      }
      file.Close();
    }
    // The default prestige returned here is not written back to prestige.gd.
    if (prestige == null)
    {
      prestige = CreatePrestige();
    }
    return prestige;
  }
  /// <summary>
  /// Building lista szerializalasa fileba
  /// </summary>
  /// <param name="buildings">Mentesre kerulo lista</param>
  public static void SaveBuildings(this List<Building> buildings)
  {
    BinaryFormatter bf = new BinaryFormatter();
    // File.Create creates the file or truncates an existing one, so each save fully replaces the
    // earlier contents.
    FileStream file = File.Create(Application.persistentDataPath + "/buildings.gd");
    bf.Serialize(file, buildings);
    file.Close();
  }

  /// <summary>
  /// Gold szerializalasa fileba
  /// </summary>
  /// <param name="gold">Mentesre kerulo gold</param>
  public static void SaveGold(this Gold gold)
  {
    BinaryFormatter bf = new BinaryFormatter();
    // Overwrites gold.gd with the whole serialized Gold object.
    FileStream file = File.Create(Application.persistentDataPath + "/gold.gd");
    bf.Serialize(file, gold);
    file.Close();
  }

  /// <summary>
  /// Achievement szerializalasa fileba
  /// </summary>
  /// <param name="achievements">Mentesre kerulo lista</param>
  public static void SaveAchievements(this List<Achievement> achievements)
  {
    BinaryFormatter bf = new BinaryFormatter();
    // Overwrites achievements.gd with the full list.
    FileStream file = File.Create(Application.persistentDataPath + "/achievements.gd");
    bf.Serialize(file, achievements);
    file.Close();
  }

  public static void SaveMerchant(this Merchant merchant)
  {
    BinaryFormatter bf = new BinaryFormatter();
    // Overwrites merchant.gd with the serialized merchant.
    FileStream file = File.Create(Application.persistentDataPath + "/merchant.gd");
    bf.Serialize(file, merchant);
    file.Close();
  }

  /// <summary>
  /// Prestige szerializalasa fileba
  /// </summary>
  /// <param name="prestige">Mentesre kerulo prestige</param>
  public static void SavePrestige(this Prestige prestige)
  {
    BinaryFormatter bf = new BinaryFormatter();
    // Overwrites prestige.gd with the serialized prestige data.
    FileStream file = File.Create(Application.persistentDataPath + "/prestige.gd");
    bf.Serialize(file, prestige);
    file.Close();
  }

  /// <summary>
  /// Buildings mentes letrehozasa
  /// </summary>
  /// <returns>Buildings lista</returns>
  public static List<Building> CreateBuildings()
  {
    List<Building> buildings = new List<Building>();

    // Builds the starting list of 13 buildings with IDs 1 to 13, in ascending cost. The first,
    // House, costs 0 and is the only one already built apart from Town Hall. The build achievement
    // keys in SocialHelper use these IDs.
    Building buildingField = new Building(1, "House", 0, new Coordinates(0F, 0F, 0F),true,BuildingTypes.GENERAL,
      new Skill(1, 10, 5, 1.35f,100,1.8f), new Skill(0, 100, 5, 1.2f, 250,1.4f), new Opponents(0, true, 0));
        buildings.Add(buildingField);

    // Each building has its own pair of Skill objects, for tap and idle, and its own Opponents.
    buildingField = new Building(2, "Big House", 12000, new Coordinates(30F, 0F, 0F), false, BuildingTypes.GENERAL,
      new Skill(1, 10, 100, 1.22f, 12000, 1.4f), new Skill(0, 100, 100, 1.1f, 12000, 1.25f), new Opponents(0, true, 0));
    buildings.Add(buildingField);

    buildingField = new Building(3, "Police", 75000, new Coordinates(60F, 0F, 0F), false, BuildingTypes.SOLDIERS_RESEARCH,
      new Skill(1, 100, 500, 1.15f, 68966, 1.45f), new Skill(1, 100, 750, 1.15f, 50000, 1.5f), new Opponents(3, false, 40000));
    buildings.Add(buildingField);

    buildingField = new Building(4, "Coffee Shop", 250000, new Coordinates(90F, 0F, 0F), false, BuildingTypes.GENERAL,
      new Skill(1, 10, 750, 1.2f, 250000, 1.3f), new Skill(0, 100, 500, 1.1f, 250000, 1.25f), new Opponents(4, false, 102000));
    buildings.Add(buildingField);

    buildingField = new Building(5, "Office", 2250000, new Coordinates(120F, 0F, 0F), false, BuildingTypes.GENERAL,
      new Skill(1, 10, 4250, 1.15f, 2250000, 1.31f), new Skill(0, 100, 2700, 1.1f, 2250000, 1.25f), new Opponents(5, false, 240000));
    buildings.Add(buildingField);

    buildingField = new Building(6, "Gym", 10000000, new Coordinates(150F, 0F, 0F), false, BuildingTypes.GENERAL_RESEARCH,
      new Skill(1, 100, 100, 1.05f, 50000000, 1.55f), new Skill(1, 100, 100, 1.05f, 40000000, 1.45f), new Opponents(5, false, 400000));
    buildings.Add(buildingField);

    buildingField = new Building(7, "Mall", 25000000, new Coordinates(150F, 0F, 0F), false, BuildingTypes.GENERAL,
      new Skill(1, 10, 18000, 1.15f, 25000000, 1.32f), new Skill(0, 100, 11000, 1.1f, 25000000, 1.25f), new Opponents(5, false, 570000));
    buildings.Add(buildingField);

    buildingField = new Building(8, "Fuel Station", 300000000, new Coordinates(150F, 0F, 0F), false, BuildingTypes.GENERAL,
      new Skill(1, 10, 80000, 1.15f, 300000000, 1.33f), new Skill(0, 100, 52000, 1.1f, 300000000, 1.25f), new Opponents(5, false, 1500000));
    buildings.Add(buildingField);

    buildingField = new Building(9, "Car Repair", 4000000000, new Coordinates(150F, 0F, 0F), false, BuildingTypes.GENERAL,
      new Skill(1, 10, 400000, 1.15f, 4000000000, 1.34f), new Skill(0, 100, 240000, 1.1f, 4000000000, 1.25f), new Opponents(5, false, 3900000));
    buildings.Add(buildingField);

    buildingField = new Building(10, "Cinema", 20000000000, new Coordinates(150F, 0F, 0F), false, BuildingTypes.ACHIEVEMENTS,
      new Skill(1, 10, 10000000, 1.3f, 500000000, 1.35f), new Skill(0, 100, 7000000, 1.35f, 400000000, 1.35f), new Opponents(5, false, 7000000));
    buildings.Add(buildingField);

    buildingField = new Building(11, "Barber Shop", 50000000000, new Coordinates(150F, 0F, 0F), false, BuildingTypes.GENERAL,
      new Skill(1, 10, 2000000, 1.15f, 50000000000, 1.35f), new Skill(0, 100, 8000000, 1.1f, 50000000000, 1.2f), new Opponents(5, false, 9700000));
    buildings.Add(buildingField);

    buildingField = new Building(12, "Fire Station", 500000000000, new Coordinates(150F, 0F, 0F), false, BuildingTypes.BLESSED,
      new Skill(1, 9999, 10000000, 1.3f, 500000000000, 1.4f), new Skill(0, 9999, 50000000, 1.35f, 500000000000, 1.35f), new Opponents(5, false, 19000000));
    buildings.Add(buildingField);

    // Town Hall is the only entry with BuildingTypes.PRESTIGE.
    buildingField = new Building(13, "Town Hall", 1000000000000, new Coordinates(150F, 0F, 0F), false, BuildingTypes.PRESTIGE,
      new Skill(1, 10, 10000000, 1.3f, 1000000000000, 1.35f), new Skill(0, 100, 500000, 1.35f, 400000000, 1.35f), new Opponents(5, false, 7400000));
    // Town Hall is changed after construction: its opponents are marked destroyed and it is marked
    // built, even though its constructor argument was false.
    buildingField.Opponents.Destroyed = true;
    buildingField.Builded = true;
    buildings.Add(buildingField);

    // The list is saved before it is returned, so LoadBuildings and Reset both end up with a
    // buildings.gd on disk.
    SaveBuildings(buildings);
    return buildings;
  }

  /// <summary>
  /// Achievements mentesek letrehozasa
  /// </summary>
  /// <returns>Achievements lista</returns>
  private static List<Achievement> CreateAchievements()
  {
    List<Achievement> achievements = new List<Achievement>();
    // Eight achievements with IDs 1 to 8, one for each AchievementType. All start with multiplier
    // 1, medal NONE and an empty description.
    Achievement achievementField = new Achievement(1, AchievementType.AREA_CLEARED, "ZOMBIE FIGHTER", 1, SkillType.IDLE, AchievementMedal.NONE, string.Empty);
    achievements.Add(achievementField);
    achievementField = new Achievement(2, AchievementType.BUILDINGS_BUILDED, "HOUSE-BUILDER", 1, SkillType.TAP, AchievementMedal.NONE, string.Empty);
    achievements.Add(achievementField);
    achievementField = new Achievement(3, AchievementType.SOLDIERS_UPGRADE, "POLICEMAN", 1, SkillType.IDLE, AchievementMedal.NONE, string.Empty);
    achievements.Add(achievementField);
    achievementField = new Achievement(4, AchievementType.GENERAL_UPGRADE, "BODYBUILDER", 1, SkillType.IDLE, AchievementMedal.NONE, string.Empty);
    achievements.Add(achievementField);
    achievementField = new Achievement(5, AchievementType.BUILDINGS_TAP_UPGRADE, "BUILDINGS", 1, SkillType.TAP, AchievementMedal.NONE, string.Empty);
    achievements.Add(achievementField);
    achievementField = new Achievement(6, AchievementType.BUILDINGS_IDLE_UPGRADE, "SURVIVORS", 1, SkillType.IDLE, AchievementMedal.NONE, string.Empty);
    achievements.Add(achievementField);
    achievementField = new Achievement(7, AchievementType.PRESTIGE, "PRESTIGE", 1, SkillType.TAP, AchievementMedal.NONE, string.Empty);
    achievements.Add(achievementField);
    achievementField = new Achievement(8, AchievementType.QUESTS, "QUESTS", 1, SkillType.IDLE, AchievementMedal.NONE, string.Empty);
    achievements.Add(achievementField);
    // Returned without saving. LoadAchievements and Reset decide whether it is written.
    return achievements;
  }

  /// <summary>
  /// Merchant mentesek letrehozasa
  /// </summary>
  public static Merchant CreateMerchant()
  {
    // The default merchant is just a new Merchant(), built the same way as the starting value in
    // LoadMerchant.
    return new Merchant();
  }

  /// <summary>
  /// Prestige mentesek letrehozasa
  /// </summary>
  /// <returns>Prestigebuilding lista</returns>
  public static Prestige CreatePrestige()
  {
    // Builds 17 PrestigeLevel entries numbered 1 to 17. Their second argument rises from 5×10^12
    // up to 10^15.
    List<PrestigeLevel> prestigeLevels = new List<PrestigeLevel>();

    // Uses a long literal because 5000000000000 is beyond the int range, and so are all the later
    // thresholds.
    PrestigeLevel prestigeLevelField = new PrestigeLevel(1, 5000000000000, 4, 1);
    prestigeLevels.Add(prestigeLevelField);

    prestigeLevelField = new PrestigeLevel(2, 10000000000000, 7, 2);
    prestigeLevels.Add(prestigeLevelField);

    prestigeLevelField = new PrestigeLevel(3, 17000000000000, 10, 3);
    prestigeLevels.Add(prestigeLevelField);

    prestigeLevelField = new PrestigeLevel(4, 25000000000000, 15, 4);
    prestigeLevels.Add(prestigeLevelField);

    prestigeLevelField = new PrestigeLevel(5, 40000000000000, 22, 5);
    prestigeLevels.Add(prestigeLevelField);

    prestigeLevelField = new PrestigeLevel(6, 60000000000000, 30, 6);
    prestigeLevels.Add(prestigeLevelField);

    prestigeLevelField = new PrestigeLevel(7, 90000000000000, 40, 7);
    prestigeLevels.Add(prestigeLevelField);

    prestigeLevelField = new PrestigeLevel(8, 130000000000000, 50, 8);
    prestigeLevels.Add(prestigeLevelField);

    prestigeLevelField = new PrestigeLevel(9, 180000000000000, 60, 9);
    prestigeLevels.Add(prestigeLevelField);

    prestigeLevelField = new PrestigeLevel(10, 240000000000000, 70, 10);
    prestigeLevels.Add(prestigeLevelField);

    prestigeLevelField = new PrestigeLevel(11, 310000000000000, 80, 11);
    prestigeLevels.Add(prestigeLevelField);

    prestigeLevelField = new PrestigeLevel(12, 390000000000000, 90, 12);
    prestigeLevels.Add(prestigeLevelField);

    prestigeLevelField = new PrestigeLevel(13, 500000000000000, 100, 13);
    prestigeLevels.Add(prestigeLevelField);

    prestigeLevelField = new PrestigeLevel(14, 650000000000000, 100, 14);
    prestigeLevels.Add(prestigeLevelField);

    prestigeLevelField = new PrestigeLevel(15, 800000000000000, 100, 15);
    prestigeLevels.Add(prestigeLevelField);

    prestigeLevelField = new PrestigeLevel(16, 1000000000000000, 100, 16);
    prestigeLevels.Add(prestigeLevelField);

    // The last entry repeats the second and fourth arguments of entry 16.
    prestigeLevelField = new PrestigeLevel(17, 1000000000000000, 100, 16);
    prestigeLevels.Add(prestigeLevelField);

    // The whole table goes into a new Prestige, which CreatePrestige returns without saving.
    return new Prestige(prestigeLevels);
  }
}
}
