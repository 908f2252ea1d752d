/*
 * Reports who is logged in and with what rights, both read from LoginCtrl's logged-in user.
 */
namespace BelleLor
{
    public class AccessControl
    {
        public enum Right
        {
            None,
            ReadOnly,
            ReadWrite
        }
        
        public static Right UserRights;
        
        public static ILoggedInUser LoggedInUser
        {
            get
            {
                return LoginCtrl.m_LoggedInUser;
            }
        }
        
        public static Right GetUserRights()
        {
            // With no logged-in user this yields None; otherwise RIGHTS is cast through int, so 0,
            // 1 and 2 map to None, ReadOnly and ReadWrite.
            return LoginCtrl.m_LoggedInUser == null ? Right.None : (Right)(int)LoginCtrl.m_LoggedInUser.RIGHTS.Value;
        }

        public static long LoggedInUserId { get; set; }
    }
}
