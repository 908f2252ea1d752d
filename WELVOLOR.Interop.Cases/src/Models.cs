/*
 * Data shapes for court and judge suggestion lookups. CourtResponse and JudgeResponse share the
 * same Message/Success/Result envelope around a list of items. JudgeRequest is the outgoing body
 * with a fixed suggestType, and JudgeModel is a public projection whose values only this assembly
 * can set.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace WELVOLOR.Interop.Cases
{
    internal class CourtResponse
    {
        public string Message { get; set; }
        public bool Success { get; set; }
        public CourtResult Result { get; set; }
    }

    public class CourtResult
    {
        public List<CourtItem> Items { get; set; }
    }
    public class CourtItem
    {
        public string FullName { get; set; }
        public string CourtTag { get; set; }
        public string Id { get; set; }
        public string Level { get; set; }
    }

    internal class JudgeRequest
    {
        public int count { get; set; }
        /// <summary>
        /// Get-only and always "judge"; Json.NET still writes it, because it serializes readable
        /// public properties.
        /// </summary>
        public string suggestType => "judge";
        public string name { get; set; }
    }

    internal class JudgeResponse
    {
        public string Message { get; set; }
        public bool Success { get; set; }
        public JudgeResult Result { get; set; }

        /// <summary>
        /// Nested types, so outside this class they are named JudgeResponse.JudgeResult and
        /// JudgeResponse.JudgeItem.
        /// </summary>
        public class JudgeResult
        {
            public List<JudgeItem> Items { get; set; }
        }

        public class JudgeItem
        {
            public string CourtName { get; set; }
            public string CourtTag { get; set; }
            public string Id { get; set; }
            public string Name { get; set; }
            public string Post { get; set; }
        }
    }

    public class JudgeModel
    {
        /// <summary>
        /// Internal setters: code outside this assembly can read these values but cannot change
        /// them.
        /// </summary>
        public string Id { get; internal set; }
        public string Name { get; internal set; }
        public string CourtName { get; internal set; }

        /// <summary>
        /// Joins the two values with a comma: Name "A" and CourtName "B" give "A, B". A null part
        /// becomes empty, so a null CourtName gives "A, ".
        /// </summary>
        public override string ToString()
        {
            return $"{Name}, {CourtName}";
        }

    }
}
