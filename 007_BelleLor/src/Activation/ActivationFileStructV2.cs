using System;

namespace BelleLor
{
    /// <summary>
    /// The activation record stored in Settings.ActivationFile (JSON), once LicenceChecker has
    /// verified it.
    /// </summary>
    public class ActivationFileStructV2
    {
        public ProductStruct Product { get; set; }

        public class ProductStruct
        {
            /// <summary>
            /// Last day on which updates of the program are covered; null means no limit.
            /// </summary>
            public DateTime? UpdatesToDateTime { get; set; }
        }
    }
}
