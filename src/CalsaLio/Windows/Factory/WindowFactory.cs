using UnityEngine;

namespace CalsaLio.Windows.Factory
{
    /// <summary>
    /// Makes windows from the prefabs of the WindowsList, under the window model's parent.
    /// </summary>
    public class WindowFactory
    {
        [Inject] public IWindowModel windowModel;
        [Inject] public WindowsList windowsList;

        public T CreateWindow<T>() where T : Window
        {
            var prefab = windowsList.windows.Find(w => w is T) as T;
            if (prefab == null)
            {
                Debug.LogErrorFormat("[Window] No {0} in the WindowsList.", typeof(T).Name);
                return null;
            }

            return Object.Instantiate(prefab, windowModel.WindowsParent);
        }
    }
}
