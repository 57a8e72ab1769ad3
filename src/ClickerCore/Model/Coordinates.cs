using System;

namespace ClickerCore.Model
{
  /// <summary>
  /// GameObjecthez tartozo koordinátákat leiro osztaly
  /// </summary>
  [Serializable]
  public class Coordinates
  {
    public Coordinates()
    {
    }

    public Coordinates(float x, float y, float z)
    {
      X = x;
      Y = y;
      Z = z;
    }
    public Coordinates(float x, float y, float z, float rotX, float rotY, float rotZ)
    {
      X = x;
      Y = y;
      Z = z;
      RotX = rotX;
      RotY = rotY;
      RotZ = rotZ;
    }

    /// <summary>
    /// X koordinata
    /// </summary>
    public float X
    {
      get; set;
    }

    /// <summary>
    /// Y koordinata
    /// </summary>
    public float Y
    {
      get; set;
    }

    /// <summary>
    /// Z koordinata
    /// </summary>
    public float Z
    {
      get; set;
    }
    /// <summary>
    /// Rotate x
    /// </summary>
    public float RotX
    {
      get; set;
    }
    /// <summary>
    /// Rotate y
    /// </summary>
    public float RotY
    {
      get; set;
    }
    /// <summary>
    /// Rotate z
    /// </summary>
    public float RotZ
    {
      get; set;
    }
  }
}
