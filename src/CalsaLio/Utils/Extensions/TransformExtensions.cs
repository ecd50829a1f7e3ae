/*
 * Finds a descendant by name: it tries the direct children via Find, then searches each child's
 * subtree in order, returning the first match or null.
 */
using UnityEngine;

namespace CalsaLio.Utils.Extensions
{
  public static class TransformExtensions
  {
    public static Transform FindDeepChild(this Transform aParent, string aName)
    {
      Transform deepChild = aParent.Find(aName);
      if (deepChild != null)
        return deepChild;
      foreach (Transform child in aParent)
      {
        deepChild = child.FindDeepChild(aName);
        if (deepChild != null)
          return deepChild;
      }
      return null;
    }
  }
}
