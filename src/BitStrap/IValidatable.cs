using UnityEngine;

/// <summary>
/// Interface to implement on Unity components that need to validate their serialized fields when any value changes in Editor Mode.
/// </summary>
namespace BitStrap
{
	/// <summary>
	/// Runs after any Editor change, so Validate should only check or correct serialized fields.
	/// </summary>
	public interface IValidatable
	{

		//  INTERFACE  ---------------------------------------------------------------------------------------------------

		/// <summary>
		/// Called when any change is made through the Editor to validate the fields of the component.
		/// </summary>
		void Validate();

	}

}
