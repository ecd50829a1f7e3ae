/*
 * Accepts a delegate only when it is non-null and either static or bound to a target that does not
 * compare equal to null.
 */
using System;

namespace CalsaLio.Utils.Extensions
{
  public static class DelegateExtensionMethods
  {
    public static bool IsValid(this Delegate del) => del != null && (del.Method.IsStatic || del.Target != null && !del.Target.Equals(null));
  }
}
