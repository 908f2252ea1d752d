/*
 * Carries an Ok flag and an optional message; Ok starts as true.
 */
namespace BelleLor.TabFramework
{
    public class ValidationResult
    {
        private bool m_Ok = true;
        public bool Ok
        {
            get { return m_Ok; }
            set { m_Ok = value; }
        }
        public string Message { get; set; }
    }
}
