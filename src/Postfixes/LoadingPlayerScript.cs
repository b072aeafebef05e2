/*
 * Runs after a saved player loads. It downloads a newline-separated list of GUID#version entries.
 * For each loaded BepInEx plugin, it finds the first entry with that plugin's GUID and shows a
 * message box if the versions differ.
 */
using UnityEngine;
using BepInEx.Bootstrap;
using System;

namespace AutomaticUpdateChecker.Postfixes
{
    public static class LoadingPlayerScript
    {
        public static void Continue()
        {
            using (WWW www = new WWW("http://dalrobex.com"))
            {
                // Spins on isDone, holding the calling thread until the request finishes.
                while (!www.isDone) { }
                // Any request error ends the whole check after one message box.
                if (!string.IsNullOrEmpty(www.error))
                {
                    PanelManager.Instance.ShowMessageBox("ERROR", "There was an issue contacting the update server.\n" + www.error, true);
                    return;
                }
                string[] availablePlugins = www.text.Split('\n');
                foreach (var plugin in Chainloader.PluginInfos)
                {
                    string guid = plugin.Value.Metadata.GUID;
                    string name = plugin.Value.Metadata.Name;
                    string version = plugin.Value.Metadata.Version.ToString();
                    for (int i = 0; i < availablePlugins.Length; i++)
                    {
                        if (availablePlugins[i].Split('#')[0] == guid)
                        {
                            // Only the first entry with a matching GUID is checked. For example,
                            // installed 1.0.0 against entry x#1.1.0 shows one mismatch box, while
                            // x#1.0.0 shows none.
                            if (availablePlugins[i].Split('#')[1] != version)
                            {
                                PanelManager.Instance.ShowMessageBox("VERSION MISMATCH", name + "\nGUID: " + guid + "\nInstalled Version: " + version + "\nAvailable Version: " + availablePlugins[i].Split('#')[1], true);
                                break;
                            }
                            else break;
                        }
                    }
                }
            }
        }
    }
}
