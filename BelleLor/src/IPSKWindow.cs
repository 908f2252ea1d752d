namespace BelleLor
{
	public interface IPSKWindow
	{
		/// <summary>
		/// Применение редактирования
		/// </summary>
		void Apply();

		/// <summary>
		/// Read-only flag telling the host whether Apply may be called now.
		/// </summary>
		bool IsReadySave { get; }

		long ContentObject { get; set; }
	}
}
