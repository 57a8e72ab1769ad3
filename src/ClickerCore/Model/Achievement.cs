using System;

namespace ClickerCore.Model
{
  /// <summary>
  /// Achievementhez tartozo objectum
  /// </summary>
  [Serializable]
  public class Achievement
  {
    public Achievement(int id, AchievementType achievementType, string name, double multiplier, SkillType skillType,
      AchievementMedal medal, string description)
    {
      ID = id;
      AchievementType = achievementType;
      Name = name;
      Multiplier = multiplier;
      SkillType = skillType;
      Medal = medal;
      Description = description;
    }
    /// <summary>
    /// Azonosito
    /// </summary>
    public int ID
    {
      get; set;
    }

    /// <summary>
    /// Achievement tipusa
    /// </summary>
    public AchievementType AchievementType
    {
      get; set;
    }

    public string Name
    {
      get; set;
    }

    /// <summary>
    /// szorzó eltolás, csakis achievement meghívása után kell módosítani az értékén
    /// </summary>
    public double Multiplier
    {
      get; set;
    }

    public SkillType SkillType
    {
      get; set;
    }

    /// <summary>
    /// Megszerzett erem
    /// </summary>
    public AchievementMedal Medal
    {
      get; set;
    }

    /// <summary>
    /// Achievement leirasa
    /// </summary>
    public string Description
    {
      get; set;
    }
  }
}
