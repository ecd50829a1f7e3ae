/*
 * Derives a game name from a bundle identifier: the part after the last dot, so "com.studio.racer"
 * gives "racer".
 */
using System.Linq;
using UnityEngine;
using CalsaLio.Utils.Extensions;

namespace CalsaLio.Utils
{
  public static class GameName
  {
    private static string cachedGameName = string.Empty;
    private const string UNKNOWN_GAME_NAME = "Unknown";

    public static string FromBundleID
    {
      get
      {
        // The result is never empty, because an empty last part becomes "Unknown", so the
        // identifier is read only once.
        if (cachedGameName.IsNullOrEmpty())
          cachedGameName = BundleIdToGameName(Application.identifier);
        return cachedGameName;
      }
    }

    public static string BundleIdToGameName(string bundleId)
    {
      // An identifier with no dot is returned whole; one that ends with a dot yields "Unknown".
      var lastPart = bundleId.Split('.').Last();
      return !string.IsNullOrEmpty(lastPart) ? lastPart : UNKNOWN_GAME_NAME;
    }
  }
}
