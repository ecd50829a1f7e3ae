using UnityEngine;

namespace CalsaLio.Utils
{
  public class HSingleton<T> : MonoBehaviour where T : Component
  {
    private static T instance;
    private static bool isQuitting;

    public static T Instance
    {
      get
      {
        if ((UnityEngine.Object) HSingleton<T>.instance != (UnityEngine.Object) null)
          return HSingleton<T>.instance;
        T[] objectsOfType = FindObjectsOfType<T>();
        if (objectsOfType.Length == 1)
        {
          HSingleton<T>.instance = objectsOfType[0];
          return HSingleton<T>.instance;
        }
        if (objectsOfType.Length > 1)
        {
          Debug.LogError("More than 1 instance of singleton class!");
          return objectsOfType[0];
        }
        if (objectsOfType.Length == 0 && HSingleton<T>.isQuitting)
          return default (T);
        if (objectsOfType.Length == 0)
        {
          var gameObject = new GameObject(typeof (T).ToString());
          HSingleton<T>.instance = gameObject.AddComponent<T>();
          gameObject.AddComponent<DontDestroyOnLoad>();
          return HSingleton<T>.instance;
        }
        return default (T);
      }
    }

    private void OnApplicationQuit() => HSingleton<T>.isQuitting = true;
  }
}
