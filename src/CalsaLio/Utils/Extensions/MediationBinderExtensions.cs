/*
 * Gets the binding for view type T from a mediation binder, cast to IMediationBinding; the as cast
 * gives null for any other result type.
 */
using strange.extensions.mediation.api;
using UnityEngine;

namespace CalsaLio.Utils.Extensions
{
  public static class MediationBinderExtensions
  {
    public static IMediationBinding GetMediationBinding<T>(this IMediationBinder binder) where T : MonoBehaviour => binder.GetBinding<T>() as IMediationBinding;
  }
}
