/*
 * Registers with BepInEx and, in Awake, uses Harmony to hook the update check onto the game's
 * player-loading step.
 */
using BepInEx;
using BepInEx.Bootstrap;
using HarmonyLib;
using UnityEngine;
using System.Reflection;
using AutomaticUpdateChecker.Postfixes;

namespace AutomaticUpdateChecker
{
    [BepInPlugin("com.dalrobex.automaticupdatechecker", "Automatic Update Checker", "1.0.0")]
    public class Plugin : BaseUnityPlugin
    {
        private readonly Harmony harmony;
        private Plugin() => this.harmony = new Harmony(this.Info.Metadata.GUID);

        private void Awake()
        {
            // The prefix is null and the postfix is the static Continue, so the check runs after
            // the game's private Continue returns.
            harmony.Patch(typeof(global::LoadingPlayerScript).GetMethod("Continue", BindingFlags.Instance | BindingFlags.NonPublic), null, new HarmonyMethod(typeof(AutomaticUpdateChecker.Postfixes.LoadingPlayerScript).GetMethod("Continue")));
        }
    }
}
