using System.Collections.Generic;

namespace BelviRo
{
    /// <summary>
    /// What a case created from another case takes over from it: the major executor, the
    /// executors and co-executors, the organization and the defendants.
    /// </summary>
    public struct NewCasePrametersStruct
    {
        public long? MajorExecutorId { get; set; }
        public List<long> ExecutorsIds { get; set; }
        public List<long> CoExecutorsIds { get; set; }
        public long? OrganizationId { get; set; }
        public List<long?> DefendantsIds { get; set; }
    }
}
