/// <summary>
/// Common shader properties.
/// </summary>
namespace GARRITIX
{
	/// <summary>
	/// Names match Unity shader property names, so ToString() gives a usable property name.
	/// </summary>
	[System.Serializable]
	public enum CommonShaderProperties
	{
		_MainTex = 0,
		_BumpMap = 1,
		_Cube = 2,
		_DecalTex = 3,
		_Detail = 4,
		_ParallaxMap = 5,
		Other = 6
	}
}
