namespace ProgressBar.Utils
{
	/// <summary>
	/// Interface for Decrementable behaviour
	/// </summary>
	public interface IDecrementable
	{

		/// <summary>
		/// Decremnents the value of the implementing arguement by value specified
		/// </summary>
		/// <param name="dec"> the amount to decrement </param>
		void DecrementValue (float dec);

	}
}
