/*
 * Finds the component of type T lazily. It returns the cached one or searches the active scene
 * objects. A sole match is cached. With several, it logs an error and returns the first without
 * caching it. With none, it creates a GameObject named after T with T and DontDestroyOnLoad, or
 * returns null while quitting.
 */
using UnityEngine;

namespace CalsaLio.Utils
{
  public class HSingleton<T> : MonoBehaviour where T : Component
  {
    private static T instance;
    /// <summary>
    /// Static per closed generic type, set by OnApplicationQuit on a T instance.
    /// </summary>
    private static bool isQuitting;

    public static T Instance
    {
      get
      {
        // Unity's overloaded null check also treats a destroyed instance as missing, which
        // triggers a new search.
        if (instance != null)
          return instance;
        T[] objectsOfType = FindObjectsOfType<T>();
        if (objectsOfType.Length == 1)
        {
          instance = objectsOfType[0];
          return instance;
        }
        if (objectsOfType.Length > 1)
        {
          Debug.LogError("More than 1 instance of singleton class!");
          return objectsOfType[0];
        }
        // During shutdown a lookup returns null instead of spawning a new object that would
        // outlive the quit.
        if (objectsOfType.Length == 0 && isQuitting)
          return default (T);
        if (objectsOfType.Length == 0)
        {
          var gameObject = new GameObject(typeof (T).ToString());
          instance = gameObject.AddComponent<T>();
          gameObject.AddComponent<DontDestroyOnLoad>();
          return instance;
        }
        return default (T);
      }
    }

    private void OnApplicationQuit() => isQuitting = true;
  }
}
