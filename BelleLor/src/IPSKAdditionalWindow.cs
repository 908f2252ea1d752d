namespace BelleLor
{
	/// <summary>
	/// Интерфейс окна, реализующего доп функционал
	/// </summary>
	public interface IPSKAdditionalWindow
	{
		/// <summary>
		/// Доп функция
		/// </summary>
		void AdditionalFunction();
	}
}
