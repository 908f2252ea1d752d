namespace BelleLor
{
    /// <summary>
    /// The signed-in user as AccessControl reads it; the program's user entity (dbo.T_USER)
    /// implements it.
    /// </summary>
    public interface ILoggedInUser
    {
        long? RIGHTS { get; }
    }

    /// <summary>
    /// BelleLor's side of the program's login screen, which BelleLor cannot reference: the
    /// program stores the signed-in user here on login, and AccessControl reads it.
    /// </summary>
    public static class LoginCtrl
    {
        public static ILoggedInUser m_LoggedInUser;
    }
}
