namespace WELVOLOR.Core
{
	public static class BooleanExtensions
	{
		/// <summary>
		/// "Да" for true, "Нет" for false, as the screens show yes/no values.
		/// </summary>
		public static string ToYesNoString(this bool value)
		{
			return value ? "Да" : "Нет";
		}
	}
}
