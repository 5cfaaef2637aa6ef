using Autodesk.Civil.GenIO.Resources;

namespace Autodesk.Civil.GenIO
{
    /// <summary>The plug-in's texts, from Resources/Global.</summary>
    public static class Localizer
    {
        /// <summary>The text for key; an unknown key returns the key, never null.</summary>
        public static string GetString(string key)
        {
            return Global.ResourceManager.GetString(key, Global.Culture) ?? key;
        }
    }
}
