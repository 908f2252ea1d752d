/*
 * Holds a reply with a success flag, a message and a result whose Items list holds one entry per
 * judge, each with court name, court tag, id, name and post.
 */
using System.Collections.Generic;

namespace WELVOLOR.Interop.Cases
{
    class JudgeResponse
    {
        public string Message { get; set; }
        public bool Success { get; set; }
        public JudgeResult Result { get; set; }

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
}
