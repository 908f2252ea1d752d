namespace BelleLor
{
	/// <summary>
	/// Интерфейс окна, с возможностью отмены
	/// </summary>
	public interface IPSKCancelableWindow
	{
		/// <summary>
		/// Drops pending edits in the window.
		/// </summary>
		void Cancel();
	}
}
