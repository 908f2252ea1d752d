using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace WELVOLOR.Core
{
	public static class Strings
	{
		const string Letters = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ";
		const string Digits = "0123456789";

		/// <summary>
		/// Joins the text of the given values with the separator, skipping nulls and values whose
		/// text is empty or blank, so that missing name parts leave no doubled separators.
		/// </summary>
		public static string Agregate(string separator, params object[] values)
		{
			if (values == null)
				return "";

			return string.Join(separator, values
				.Where(x => x != null)
				.Select(x => x.ToString())
				.Where(x => !string.IsNullOrWhiteSpace(x)));
		}

		/// <summary>
		/// Random string of Latin letters, and digits when includeDigits is set, from the
		/// cryptographic random generator; used for password salts.
		/// </summary>
		public static string GetRandomString(int length, bool includeDigits)
		{
			if (length < 0)
				throw new ArgumentOutOfRangeException(nameof(length));

			var chars = includeDigits ? Letters + Digits : Letters;
			var bytes = new byte[length * 4];
			using (var rng = new RNGCryptoServiceProvider())
				rng.GetBytes(bytes);

			var sb = new StringBuilder(length);
			for (int i = 0; i < length; i++)
				sb.Append(chars[(int)(BitConverter.ToUInt32(bytes, i * 4) % (uint)chars.Length)]);
			return sb.ToString();
		}
	}
}
