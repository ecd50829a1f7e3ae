/*
 * Hands out reusable components cloned from a serialized prefab under this object. GetInstance
 * takes a parked instance or instantiates a new one, activates it and moves it to the last
 * sibling. ReturnInstance deactivates it and parks it for reuse.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace CalsaLio.Development
{
  public class MonoPool<T> : MonoBehaviour where T : Component
  {
    [SerializeField]
    private T prefab;

    private readonly List<T> pool = new List<T>();
    private readonly List<T> instancesInUse = new List<T>();

    public T GetInstance()
    {
      var instance = pool.FirstOrDefault();
      if (instance == null)
      {
        instance = Instantiate(prefab, transform);
      }
      else
      {
        pool.Remove(instance);
      }

      instancesInUse.Add(instance);
      instance.gameObject.SetActive(true);
      instance.transform.SetAsLastSibling();

      return instance;
    }

    public void ReturnInstance(T instance)
    {
      instancesInUse.Remove(instance);
      pool.Add(instance);

      instance.gameObject.SetActive(false);
    }

    public void ReturnAllInstances()
    {
      // Walks backwards because ReturnInstance removes each item from instancesInUse while the
      // loop is reading it.
      for (var i = instancesInUse.Count - 1; i >= 0; i--)
      {
        var instance = instancesInUse[i];
        ReturnInstance(instance);
      }
    }
  }
}
