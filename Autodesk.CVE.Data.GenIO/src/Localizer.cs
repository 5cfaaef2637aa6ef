using System.Globalization;
using System.Resources;

namespace Autodesk.CVE.Data.GenIO
{
    /// <summary>The GENIO library's own texts, from the Strings resource of this assembly.</summary>
    public static class Localizer
    {
        private static readonly ResourceManager _resources = new("Autodesk.CVE.Data.GenIO.Strings", typeof(Localizer).Assembly);

        /// <summary>The text for key in the current UI culture; an unknown key returns the key.</summary>
        public static string GetString(string key)
        {
            return _resources.GetString(key, CultureInfo.CurrentUICulture) ?? key;
        }
    }
}
