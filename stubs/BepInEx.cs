// Stand-in for BepInEx: only the members src/ calls.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace BepInEx
{
    public class BepInPlugin : Attribute
    {
        public string GUID, Name;
        public Version Version;
        public BepInPlugin(string GUID, string Name, string Version) => (this.GUID, this.Name, this.Version) = (GUID, Name, new Version(Version));
    }

    public class PluginInfo { public BepInPlugin Metadata; }

    /// <summary>
    /// Unlike BepInEx's BaseUnityPlugin, this one is not a Unity MonoBehaviour.
    /// </summary>
    public class BaseUnityPlugin
    {
        public PluginInfo Info;
        protected BaseUnityPlugin() => this.Info = new PluginInfo { Metadata = GetType().GetCustomAttribute<BepInPlugin>() };
    }
}

namespace BepInEx.Bootstrap
{
    public static class Chainloader { public static Dictionary<string, PluginInfo> PluginInfos = new(); }
}
