/*
 * Maps scripting define symbols to the plugins each one needs. directives lists the feature
 * symbols and basePlugins lists the set every build needs. GetRequiredPlugins renders a list as
 * comma-separated text, taking a package label from frameworkPluginsVersions where a plugin has
 * one and the enum member name otherwise.
 */
using System.Collections.Generic;

namespace CalsaLio.Utils
{
  public static class HScriptingSymbols
  {
    /// <summary>
    /// ADS has no required plugins, so its GetRequiredPlugins returns an empty string.
    /// </summary>
    public static readonly List<Plugins> directives = new List<Plugins>()
    {
      new Plugins("ADS")
      , new Plugins("UNITY_ADS_SERVICE", HPlugins.UnityAds)
      , new Plugins("MOPUB_ADS_SERVICE", HPlugins.MoPub)
      , new Plugins("ANALYTICS", HPlugins.HBI, HPlugins.AppsFlyer, HPlugins.Firebase)
      , new Plugins("AUTH", HPlugins.Firebase)
      , new Plugins("DATABASE", HPlugins.Firebase)
      , new Plugins("LEADERBOARDS", HPlugins.Firebase)
      , new Plugins("REMOTE_CONFIG", HPlugins.Firebase)
      , new Plugins("PURCHASES", HPlugins.UnityPurchasing, HPlugins.UnityChannel)
    };

    public static Plugins basePlugins = new Plugins("CalsaLio", HPlugins.DoTween, HPlugins.TextMeshPro);

    public struct Plugins
    {
      public readonly string name;
      /// <summary>
      /// Filled from the params array, so the order the plugins are given is the order they are
      /// listed.
      /// </summary>
      private readonly HPlugins[] requiredPlugins;

      public Plugins(string name, params HPlugins[] plugins)
      {
        this.name = name;
        this.requiredPlugins = plugins;
      }

      /// <summary>
      /// For ANALYTICS this gives "HBI" from the enum name, since HBI has no table entry, followed
      /// by the AppsFlyer and Firebase labels from the table, joined by ", ".
      /// </summary>
      public string GetRequiredPlugins()
      {
        string result = string.Empty;
        for (int i = 0; i < requiredPlugins.Length; i++)
        {
          // The separator goes before every item except the first, so the result has no trailing
          // comma.
          if(i > 0)
          {
            result += ", ";
          }
          var plugin = requiredPlugins[i];
          
          if(frameworkPluginsVersions.TryGetValue(plugin, out var version))
          {
            result += version;
          } else
          {
            result += plugin.ToString();
          }
        }
        
        return result;
      }
    }

    /// <summary>
    /// Read only inside GetRequiredPlugins, never while the static fields are being set up, so
    /// declaring it after directives is harmless.
    /// </summary>
    private static readonly Dictionary<HPlugins, string> frameworkPluginsVersions = new Dictionary<HPlugins, string>()
    {
      { HPlugins.VungleAds, "VunglePlugin-6.2.0" }
      , { HPlugins.AppsFlyer, "AppsFlyerUnityPlugin_v4.14.3" }
      , { HPlugins.Firebase, "firebase_unity_sdk_4.5.2" }
      , { HPlugins.MoPub, "MoPubUnity + Adapters" }
      , { HPlugins.UnityAds, "Enable Build-in ads option in Services:Ads " }
    };

    /// <summary>
    /// Members without a table entry are printed through ToString, so renaming one changes the text
    /// GetRequiredPlugins returns.
    /// </summary>
    public enum HPlugins
    {
      DoTween
      , TextMeshPro
      , VungleAds
      , UnityAds
      , HBI
      , AppsFlyer
      , Firebase
      , MoPub
      , UnityPurchasing
      , UnityChannel
    }
  }
}
