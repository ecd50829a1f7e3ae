/*
 * Invokes a UnityAction with zero, one or two arguments only if IsValid accepts it, and returns
 * whether it ran. A null action is skipped, and so is one whose instance target compares equal to
 * null.
 */
namespace CalsaLio.Utils.Extensions
{
  public static class UnityActionExtensionMethods
  {
    public static bool Dispatch(this UnityEngine.Events.UnityAction action)
    {
      if (!action.IsValid())
        return false;
      action();
      return true;
    }

    public static bool Dispatch<T>(this UnityEngine.Events.UnityAction<T> action, T parameter)
    {
      if (!action.IsValid())
        return false;
      action(parameter);
      return true;
    }

    public static bool Dispatch<T, U>(this UnityEngine.Events.UnityAction<T, U> action, T parameter1, U parameter2)
    {
      if (!action.IsValid())
        return false;
      action(parameter1, parameter2);
      return true;
    }
  }
}
