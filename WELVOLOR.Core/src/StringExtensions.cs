using System;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

namespace WELVOLOR.Core
{
	/// <summary>
	/// String helpers shared by the data model and the screens: hashing of passwords, the
	/// clean-up of names before they are compared, and the similarity of two names used to find
	/// likely duplicates of a participant.
	/// </summary>
	public static class StringExtensions
	{
		/// <summary>
		/// Grades of <see cref="GetSimilarity"/>, from unrelated to equal.
		/// </summary>
		public enum SimilarityResultEnum
		{
			NO_SIMILARITY,
			WEAK_SIMILARITY,
			STRONG_SIMILARITY,
			COMPLETE_MATCH
		}

		/// <summary>
		/// Result of <see cref="GetSimilarity"/>: the grade and the share of the longer normalised
		/// string that needs no edit to become the other one (0..1).
		/// </summary>
		public class SimilarityResult
		{
			public SimilarityResultEnum Similarity { get; set; }

			public double Ratio { get; set; }

			public override string ToString()
			{
				return $"{Similarity} ({Ratio:0.00})";
			}
		}

		/// <summary>
		/// Lowest ratio graded as a strong similarity: one typo or a changed ending in a word of
		/// five or more letters.
		/// </summary>
		public const double StrongSimilarityRatio = 0.8;

		/// <summary>
		/// Lowest ratio graded as a weak similarity.
		/// </summary>
		public const double WeakSimilarityRatio = 0.5;

		/// <summary>
		/// Characters always removed by <see cref="RemoveSpecialChars"/>: the set that the court
		/// dictionary strips from titles in its SQL duplicate check, so that both sides of that
		/// check are cleaned alike.
		/// </summary>
		static readonly char[] SpecialChars = ".,;:'!&?#@/\\\"|{}()%^*-_+=[]~$`<>".ToCharArray();

		/// <summary>
		/// Typographic quotation marks, removed by <see cref="RemoveSpecialChars"/> when asked to.
		/// </summary>
		static readonly char[] TypographicQuoteChars = "«»„“”‘’".ToCharArray();

		static readonly Regex Spaces = new Regex(@"\s+", RegexOptions.Compiled);

		/// <summary>
		/// Uppercase hex SHA-256 of the UTF-8 bytes of the string; used for password hashes
		/// (password + salt).
		/// </summary>
		public static string GetHashString(this string value)
		{
			if (value == null)
				throw new ArgumentNullException(nameof(value));

			using (var sha = SHA256.Create())
			{
				var hash = sha.ComputeHash(Encoding.UTF8.GetBytes(value));
				var sb = new StringBuilder(hash.Length * 2);
				foreach (var b in hash)
					sb.Append(b.ToString("X2", CultureInfo.InvariantCulture));
				return sb.ToString();
			}
		}

		/// <summary>
		/// Collapses every run of whitespace (spaces, tabs, line breaks) into one space. The ends
		/// are not trimmed. Null stays null.
		/// </summary>
		public static string ReplaceSpacesToSingle(this string value)
		{
			if (value == null)
				return null;
			return Spaces.Replace(value, " ");
		}

		/// <summary>
		/// Removes punctuation and plain quotes and, when removeTypographicQuotes is set, the
		/// typographic quotation marks (« » „ “ ” ‘ ’) as well. Each removed character is replaced
		/// by replacement (nothing when null). Then runs of whitespace are collapsed when
		/// replaceSpacesToSingle is set, and the ends are trimmed when trim is set. With the
		/// defaults the result equals the court dictionary's SQL clean-up of titles. Null stays
		/// null.
		/// </summary>
		public static string RemoveSpecialChars(this string value, bool removeTypographicQuotes = false, bool replaceSpacesToSingle = true, string replacement = null, bool trim = true)
		{
			if (value == null)
				return null;

			var sb = new StringBuilder(value.Length);
			foreach (var c in value)
			{
				if (SpecialChars.Contains(c) || (removeTypographicQuotes && TypographicQuoteChars.Contains(c)))
					sb.Append(replacement);
				else
					sb.Append(c);
			}

			var result = sb.ToString();
			if (replaceSpacesToSingle)
				result = result.ReplaceSpacesToSingle();
			if (trim)
				result = result.Trim();
			return result;
		}

		/// <summary>
		/// Replaces ё with е and й with и (both cases), so that names typed with or without these
		/// letters compare equal.
		/// </summary>
		public static string NormalizeYoYeI(this string value)
		{
			if (value == null)
				return null;
			return value.Replace('ё', 'е').Replace('Ё', 'Е').Replace('й', 'и').Replace('Й', 'И');
		}

		/// <summary>
		/// Grades how alike two names are. Both are compared in lower case, with runs of spaces
		/// collapsed, the ends trimmed and ё/й normalised. With ignoreWordOrder set (names of
		/// organisations) punctuation and quotes are dropped too and the words are compared in
		/// alphabetical order, so «ООО "Ромашка"» and «Ромашка, ООО» are a complete match.
		/// An empty or null name has nothing to compare and is never similar, not even to another
		/// empty name. Equal normalised names are a complete match; otherwise the grade comes from
		/// the Levenshtein distance relative to the longer name.
		/// </summary>
		public static SimilarityResult GetSimilarity(this string value, string other, bool ignoreWordOrder)
		{
			var first = NormalizeForSimilarity(value, ignoreWordOrder);
			var second = NormalizeForSimilarity(other, ignoreWordOrder);

			if (first.Length == 0 || second.Length == 0)
				return new SimilarityResult { Similarity = SimilarityResultEnum.NO_SIMILARITY, Ratio = 0 };

			if (first == second)
				return new SimilarityResult { Similarity = SimilarityResultEnum.COMPLETE_MATCH, Ratio = 1 };

			double ratio = 1.0 - (double)GetLevenshteinDistance(first, second) / Math.Max(first.Length, second.Length);

			SimilarityResultEnum similarity;
			if (ratio >= StrongSimilarityRatio)
				similarity = SimilarityResultEnum.STRONG_SIMILARITY;
			else if (ratio >= WeakSimilarityRatio)
				similarity = SimilarityResultEnum.WEAK_SIMILARITY;
			else
				similarity = SimilarityResultEnum.NO_SIMILARITY;

			return new SimilarityResult { Similarity = similarity, Ratio = ratio };
		}

		static string NormalizeForSimilarity(string value, bool ignoreWordOrder)
		{
			if (string.IsNullOrWhiteSpace(value))
				return "";

			var result = value.ToLower(CultureInfo.InvariantCulture).NormalizeYoYeI();
			if (!ignoreWordOrder)
				return result.ReplaceSpacesToSingle().Trim();

			var words = result.RemoveSpecialChars(true, true, " ", true)
				.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)
				.OrderBy(x => x, StringComparer.Ordinal);
			return string.Join(" ", words);
		}

		static int GetLevenshteinDistance(string first, string second)
		{
			var previous = new int[second.Length + 1];
			var current = new int[second.Length + 1];
			for (int j = 0; j <= second.Length; j++)
				previous[j] = j;

			for (int i = 1; i <= first.Length; i++)
			{
				current[0] = i;
				for (int j = 1; j <= second.Length; j++)
				{
					int cost = first[i - 1] == second[j - 1] ? 0 : 1;
					current[j] = Math.Min(Math.Min(current[j - 1] + 1, previous[j] + 1), previous[j - 1] + cost);
				}
				var swap = previous;
				previous = current;
				current = swap;
			}
			return previous[second.Length];
		}

		/// <summary>
		/// Parses a decimal written with either a comma or a point as the decimal separator, as a
		/// spreadsheet cell prints it in any culture. Spaces (also non-breaking) are dropped; when
		/// both separators occur, the last one is the decimal separator and the other groups
		/// thousands. Empty text (a blank spreadsheet cell) gives 0; throws FormatException when
		/// the text is no number.
		/// </summary>
		public static decimal ToDecimalCultureIndependent(this string value)
		{
			if (value == null)
				throw new ArgumentNullException(nameof(value));
			if (string.IsNullOrWhiteSpace(value))
				return 0;

			var text = new string(value.Where(c => !char.IsWhiteSpace(c) && c != '\u00A0').ToArray());
			int comma = text.LastIndexOf(',');
			int point = text.LastIndexOf('.');
			if (comma >= 0 && point >= 0)
			{
				if (comma > point)
					text = text.Replace(".", "").Replace(',', '.');
				else
					text = text.Replace(",", "");
			}
			else if (comma >= 0)
			{
				text = text.Replace(',', '.');
			}

			return decimal.Parse(text, NumberStyles.Number | NumberStyles.AllowExponent, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Parses a date printed in the given culture (the current one when null), in Russian
		/// (dd.MM.yyyy) or in the invariant culture, in that order. Empty text gives null; text
		/// that none of them reads throws FormatException.
		/// </summary>
		public static DateTime? ToDateTimeCultureIndependent(this string value, IFormatProvider formatProvider)
		{
			if (string.IsNullOrWhiteSpace(value))
				return null;

			var text = value.Trim();
			var providers = new[] { formatProvider ?? CultureInfo.CurrentCulture, CultureInfo.GetCultureInfo("ru-RU"), CultureInfo.InvariantCulture };
			foreach (var provider in providers)
			{
				DateTime result;
				if (DateTime.TryParse(text, provider, DateTimeStyles.AllowWhiteSpaces, out result))
					return result;
			}

			throw new FormatException($"'{value}' is not a date.");
		}
	}
}
