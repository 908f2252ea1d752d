using System;

namespace BelleLor
{
    /// <summary>
    /// The activation record stored in Settings.ActivationFile (JSON), read once LicenceChecker has
    /// verified it; the record's HardwareId and Signature fields are checked there.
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
