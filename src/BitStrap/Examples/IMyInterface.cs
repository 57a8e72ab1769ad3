/*
 * Declares an example interface with one parameterless, void method.
 */
#pragma warning disable 1591

namespace BitStrap.Examples
{
	public interface IMyInterface
	{

		//  INTERFACE  ---------------------------------------------------------------------------------------------------

		void MyMethod();

	}

}
