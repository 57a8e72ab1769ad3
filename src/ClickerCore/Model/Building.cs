using System;

namespace ClickerCore.Model
{
  /// <summary>
  /// Buildinsg osztalya leiro valtozokkal
  /// </summary>
  [Serializable]
  public class Building
  {
    public Building()
    {
    }

    public Building(int buildingID, string name, long cost, Coordinates coordinates, bool builded, BuildingTypes buildingType,
      Skill tap, Skill idle, Opponents opponents)
    {
      BuildingID = buildingID;
      Name = name;
      Cost = cost;
      Coordinates = coordinates;
      Builded = builded;
      BuildingType = buildingType;
      Tap = tap;
      Idle = idle;
      Opponents = opponents;
    }
    /// <summary>
    /// Epulet azonositoja
    /// </summary>
    public int BuildingID
    {
      get; set;
    }

    public Skill Tap;

    public Skill Idle;

    public Coordinates Coordinates
    {
      get; set;
    }

    /// <summary>
    /// Epulet neve
    /// </summary>
    public string Name
    {
      get; set;
    }

    public long Cost
    {
      get; set;
    }

    /// <summary>
    /// Fel van-e epitve az epulet
    /// </summary>
    public bool Builded
    {
      get; set;
    }

    /// <summary>
    /// Épület típusa, milyen fejlesztések módosítják azt / nem
    /// </summary>
    public BuildingTypes BuildingType
    {
      get; set;
    }

    public Opponents Opponents;
  }
}
