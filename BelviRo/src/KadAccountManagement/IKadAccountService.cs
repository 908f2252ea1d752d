namespace BelviRo.KadAccountManagement
{
    public interface IKadAccountService
    {
        /// <summary>
        /// Зарегистрировать случайную учетную запись
        /// </summary>
        KadAccountService.CreateRandomAccountResult CreateRandomAccount();
    }
}
