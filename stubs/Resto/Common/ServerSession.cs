// Stand-in for the back-office server: the session, which accepts a login/password pair of the
// store (Resto.Data.ServerStore), and the entity provider settings.
using Resto.Data;
using Resto.Framework.Common;

namespace Resto.Common
{
    public enum ConnectionResult
    {
        Success,
        UserNotFound,
        WrongPassword
    }

    public static class ServerSession
    {
        private const string IntegrationUser = "SystemIntegrationUser";

        internal static bool Connected { get; private set; }

        public static string GetDefaultIntegrationUserPassword()
        {
            var user = ServerStore.Data.Users.Find(u => u.Login == IntegrationUser);
            return user == null ? null : user.Password;
        }

        /// <summary>Client type, url and synchronizer do not matter to the in-process store.</summary>
        public static ConnectionResult Connect(string clientType, string url, string login, string password, Synchronizer synchronizer)
        {
            var user = ServerStore.Data.Users.Find(u => u.Login == login);
            var result = user == null ? ConnectionResult.UserNotFound
                : user.Password == password ? ConnectionResult.Success : ConnectionResult.WrongPassword;
            Connected = result == ConnectionResult.Success;
            return result;
        }
    }

    /// <summary>The in-process store keeps no cache, so deep or not reads the same.</summary>
    public class NonCacheEntitiesProviderFactory
    {
        public NonCacheEntitiesProviderFactory(bool deep)
        {
        }
    }

    public static class NonCacheEntityManager
    {
        public static bool IsDeepEntity { get; set; }
    }
}
