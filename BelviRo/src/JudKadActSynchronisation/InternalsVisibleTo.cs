using System.Runtime.CompilerServices;

// The tests read internal members such as SynchronisationParameters.ConvertDateTime.
[assembly: InternalsVisibleTo("Enterprise.Tests")]
