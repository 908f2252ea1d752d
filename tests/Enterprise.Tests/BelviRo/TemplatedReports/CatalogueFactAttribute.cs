using System;
using System.IO;
using System.Runtime.CompilerServices;
using BelviRo.TemplatedReports.Models;
using Xunit;

namespace Enterprise.Tests.BelviRo.TemplatedReports
{
	/// <summary>
	/// A test of the field catalogue. The catalogue names the dictionary dialogs its object
	/// selectors open, and those are WPF controls: where WPF cannot be loaded (Mono) the catalogue
	/// cannot be built, and the test is skipped with that reason. Any other failure to build it
	/// fails the test.
	/// </summary>
	public sealed class CatalogueFactAttribute : FactAttribute
	{
		static readonly string _WpfMissing = FindWpfMissing();

		public CatalogueFactAttribute()
		{
			if (_WpfMissing != null)
				Skip = "The report field catalogue needs WPF, which is not here: " + _WpfMissing;
		}

		static string FindWpfMissing()
		{
			try
			{
				RuntimeHelpers.RunClassConstructor(typeof(FieldType).TypeHandle);
				return null;
			}
			catch (TypeInitializationException ex)
			{
				for (Exception inner = ex.InnerException; inner != null; inner = inner.InnerException)
				{
					var missing = inner as FileNotFoundException;
					if (missing != null && missing.Message.Contains("PresentationFramework") || inner is TypeLoadException && inner.Message.Contains("Presentation"))
						return inner.Message;
				}
				return null;
			}
		}
	}
}
