using System;
using System.Runtime.CompilerServices;
using Xunit;

namespace Enterprise.Tests.Support
{
	/// <summary>
	/// A test that runs code of WPF windows or controls: where WPF cannot be loaded (Mono) it is
	/// skipped with that reason.
	/// </summary>
	public sealed class WpfFactAttribute : FactAttribute
	{
		static readonly bool _WpfHere = Type.GetType("System.Windows.Controls.UserControl, PresentationFramework, Version=4.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35") != null;

		public WpfFactAttribute()
		{
			if (!_WpfHere)
				Skip = "Needs WPF (PresentationFramework), which is not here";
		}
	}
}
