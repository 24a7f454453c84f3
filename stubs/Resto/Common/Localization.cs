// Stand-in for the back-office server: the Russian names of its enumerations.
using Resto.Data;

namespace Resto.Common.Localization
{
    public static class LocalizationExtensions
    {
        public static string GetLocalName(this WeekDays day)
        {
            return day.LocalName;
        }
    }
}
