namespace BelleLor
{
	/// <summary>
	/// Интерфейс окна, реализует метод Verify, позваляющий проверить введённую пользователем информацию.
	/// </summary>
	public interface IPSKVerifyWindow
	{
		/// <summary>
		/// Проверка корректности введённой пользователем информации 
		/// </summary>
		bool Verify();
	}
}
