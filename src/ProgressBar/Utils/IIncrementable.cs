namespace ProgressBar.Utils
{
	/// <summary>
	/// Interface for Incremental of values behaviour
	/// </summary>
	public interface IIncrementable
	{
		/// <summary>
		/// Increases the value of the implementing methods by value specified
		/// </summary>
		/// <param name="inc">the value to increment by </param>
		void IncrementValue (float inc);

	}
}
