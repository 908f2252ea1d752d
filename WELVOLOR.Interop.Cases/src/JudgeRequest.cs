/*
 * Carries a judge-suggestion query: a requested count and name text, with suggestType fixed to
 * "judge".
 */
namespace WELVOLOR.Interop.Cases
{
    class JudgeRequest
    {
        public int count { get; set; }
        public string suggestType { get { return "judge"; } }
        public string name { get; set; }
    }
}
