// Replacement for the maker's framework (Resto.Transfer, Resto.Common.Extensions): logging set-up
// of an integration tool and the nullable helper.
using System;
using System.IO;
using log4net;
using log4net.Appender;
using log4net.Config;
using log4net.Layout;

namespace Resto.Transfer
{
    public static class BaseIntegrationTool
    {
        /// <summary>Sends log4net output to "&lt;name&gt;.log" beside the program.</summary>
        public static void Initialize(string name)
        {
            LogManager.ResetConfiguration();
            var layout = new PatternLayout("%date [%thread] %-5level %logger - %message%newline");
            layout.ActivateOptions();
            var appender = new FileAppender
            {
                File = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name + ".log"),
                Layout = layout
            };
            appender.ActivateOptions();
            BasicConfigurator.Configure(appender);
        }
    }
}

namespace Resto.Common.Extensions
{
    public static class NullableExtensions
    {
        /// <summary>The value, or default(T) (e.g. DateTime.MinValue) in place of null.</summary>
        public static T GetValueOrFakeDefault<T>(this T? value) where T : struct
        {
            return value.GetValueOrDefault();
        }
    }
}
