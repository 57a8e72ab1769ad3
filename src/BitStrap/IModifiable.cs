using UnityEngine;

/// <summary>
/// Interface to implement on Unity components that need to update their values in Editor Mode.
/// </summary>
namespace BitStrap
{
	/// <summary>
	/// Runs on every Editor edit, so keep UpdateModifiedValues light.
	/// </summary>
	public interface IModifiable
	{

		//  INTERFACE  ---------------------------------------------------------------------------------------------------

		/// <summary>
		/// Invoked whenever a value is modified in the Editor.
		/// </summary>
		void UpdateModifiedValues();

	}

}
