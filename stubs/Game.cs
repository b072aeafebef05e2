// Stand-in for the game's classes that src/ uses, and for the host's start.
using System;
using System.Reflection;
using BepInEx;
using BepInEx.Bootstrap;

public class LoadingPlayerScript
{
    private void Continue() => Console.WriteLine("Loading the saved player.");
}

public class PanelManager
{
    public static PanelManager Instance = new();
    public void ShowMessageBox(string title, string message, bool ok) => Console.WriteLine(title + ": " + message);
}

public static class Program
{
    public static void Main(string[] args)
    {
        const BindingFlags any = BindingFlags.Instance | BindingFlags.NonPublic;
        foreach (string path in args)
            foreach (Type type in Assembly.LoadFrom(path).GetTypes())
                if (type.IsSubclassOf(typeof(BaseUnityPlugin)))
                {
                    var plugin = (BaseUnityPlugin)Activator.CreateInstance(type, true);
                    Chainloader.PluginInfos[plugin.Info.Metadata.GUID] = plugin.Info;
                    // Unity would call Awake itself when the plugin component starts; this stub
                    // invokes it directly by reflection.
                    type.GetMethod("Awake", any)?.Invoke(plugin, null);
                }
        typeof(LoadingPlayerScript).GetMethod("Continue", any).Invoke(new LoadingPlayerScript(), null);
    }
}
