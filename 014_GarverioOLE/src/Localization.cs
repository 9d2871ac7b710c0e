/*
 * Sets the culture used to look up localized error messages raised by the wrappers.
 */
using Garverio.OLE.Properties;
using System.Globalization;

namespace Garverio.OLE
{
    public static class Localization
    {
        public static void ChangeLanguage(CultureInfo language)
        {
            ResourcesData.Culture = language;
        }
    }
}
