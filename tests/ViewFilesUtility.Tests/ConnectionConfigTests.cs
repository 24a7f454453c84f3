/*
 * Checks that connection settings survive a save and a reload from ConnectionConfig.xml beside the
 * tested assembly, and that the saved file holds the password only in its PasswordCypted element.
 * The file is deleted first, so the first load finds none and must give settings that are not
 * valid.
 */
using System.IO;
using System.Reflection;
using Xunit;

namespace ViewFilesUtility.Tests
{
    public class ConnectionConfigTests
    {
        [Fact]
        public void SettingsRoundTripKeepsPasswordOutOfClearText()
        {
            string path = Path.Combine(Path.GetDirectoryName(typeof(ConnectionConfig).Assembly.Location), "ConnectionConfig.xml");
            File.Delete(path);
            Assert.False(ConnectionConfig.LoadOrCreate().IsValid());

            var config = new ConnectionConfig { ServerURL = "http://127.0.0.1:8080/resto", LoginName = "manager", Password = "secret-pass" };
            config.Save();
            try
            {
                string text = File.ReadAllText(path);
                Assert.DoesNotContain("secret-pass", text);
                Assert.Contains("<PasswordCypted>", text);

                var loaded = ConnectionConfig.LoadOrCreate();
                Assert.True(loaded.IsValid());
                Assert.Equal("manager", loaded.LoginName);
                Assert.Equal("secret-pass", loaded.Password);
                Assert.Equal("http://127.0.0.1:8080/resto", loaded.ServerURL);
            }
            finally
            {
                // Deleting in finally keeps the saved settings out of later runs even when an
                // assertion fails.
                File.Delete(path);
            }
        }
    }
}
