// Replacement for the maker's framework (Resto.Framework.Common): a logger holder over log4net.
using System;
using log4net;

namespace Resto.Framework.Common
{
    public class LogWrapper
    {
        public LogWrapper(Type type)
        {
            Log = LogManager.GetLogger(type);
        }

        public ILog Log { get; private set; }
    }
}
