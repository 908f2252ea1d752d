using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;

namespace WELVOLOR.Core
{
	/// <summary>
	/// An enum value for lists and combo boxes. Its text is the string resource named
	/// "&lt;enum full name with '.' and '+' as '_'&gt;_&lt;member&gt;" (for example
	/// BelviRo_ViewModels_RecordsToLoad_All) in the Properties.Resources of the enum's assembly,
	/// or the member name when there is no such resource. Two items are equal when their values
	/// are.
	/// </summary>
	public class EnumItem<T> : IEquatable<EnumItem<T>> where T : struct
	{
		static readonly object ResourceManagersLock = new object();
		static List<ResourceManager> _ResourceManagers;

		public EnumItem(T value)
		{
			if (!typeof(T).IsEnum)
				throw new ArgumentException($"{typeof(T).FullName} is not an enum.");
			Value = value;
		}

		public T Value { get; }

		/// <summary>
		/// One item per member, in declaration order.
		/// </summary>
		public static IEnumerable<EnumItem<T>> GetAllItems()
		{
			return Enum.GetValues(typeof(T)).Cast<T>().Select(x => new EnumItem<T>(x)).ToList();
		}

		string ResourceKey
		{
			get { return typeof(T).FullName.Replace('.', '_').Replace('+', '_') + "_" + Value; }
		}

		public override string ToString()
		{
			foreach (var resourceManager in GetResourceManagers())
			{
				var text = resourceManager.GetString(ResourceKey);
				if (!string.IsNullOrEmpty(text))
					return text;
			}
			return Value.ToString();
		}

		public bool Equals(EnumItem<T> other)
		{
			return other != null && EqualityComparer<T>.Default.Equals(Value, other.Value);
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as EnumItem<T>);
		}

		public override int GetHashCode()
		{
			return Value.GetHashCode();
		}

		static IEnumerable<ResourceManager> GetResourceManagers()
		{
			lock (ResourceManagersLock)
			{
				if (_ResourceManagers == null)
				{
					var assembly = typeof(T).Assembly;
					const string suffix = ".Properties.Resources.resources";
					_ResourceManagers = assembly.GetManifestResourceNames()
						.Where(x => x.EndsWith(suffix, StringComparison.Ordinal))
						.Select(x => new ResourceManager(x.Substring(0, x.Length - ".resources".Length), assembly))
						.ToList();
				}
				return _ResourceManagers;
			}
		}
	}
}
