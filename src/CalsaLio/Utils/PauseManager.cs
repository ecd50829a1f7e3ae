/*
 * Relays the application's pause and focus callbacks to static events on the singleton. Adding a
 * handler goes through Instance, which can create the singleton. Removal first checks for a null
 * Instance, which the singleton returns while quitting.
 */
using UnityEngine;
using UnityEngine.Events;
using CalsaLio.Utils.Extensions;

namespace CalsaLio.Utils 
{
  public class PauseManager : HSingleton<PauseManager>
  {
    public static event UnityAction<bool> OnPause
    {
      add => Instance.onPause += value;
      remove
      {
        if (Instance == null)
          return;
        Instance.onPause -= value;
      }
    }

    public static event UnityAction<bool> OnFocus
    {
      add => Instance.onFocus += value;
      remove
      {
        if (Instance == null)
          return;
        Instance.onFocus -= value;
      }
    }

    private event UnityAction<bool> onPause;
    private event UnityAction<bool> onFocus;

    /// <summary>
    /// Dispatch skips the call when no handler is subscribed, so an empty event does not throw.
    /// </summary>
    private void OnApplicationPause(bool pauseStatus) => onPause.Dispatch(pauseStatus);

    private void OnApplicationFocus(bool hasFocus) => onFocus.Dispatch(hasFocus);
  }
}
