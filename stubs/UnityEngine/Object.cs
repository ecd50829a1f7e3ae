// Stand-in for Unity's UnityEngine.Object: name, destroyed-as-null equality, Instantiate, Destroy, Find.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        private string nameValue = "";
        internal bool destroyed;

        public string name
        {
            get => this is Component c ? c.gameObject.name : nameValue;
            set
            {
                if (this is Component c) c.gameObject.name = value;
                else nameValue = value;
            }
        }

        private static bool IsNull(Object o) => (object)o == null || o.destroyed;

        private static bool Same(Object a, Object b)
        {
            if ((object)a == null || (object)b == null) return IsNull(a) && IsNull(b);
            return ReferenceEquals(a, b);
        }

        public static bool operator ==(Object a, Object b) => Same(a, b);
        public static bool operator !=(Object a, Object b) => !Same(a, b);
        public static implicit operator bool(Object o) => !IsNull(o);

        public override bool Equals(object other) => other == null ? destroyed : other is Object o && Same(this, o);
        public override int GetHashCode() => base.GetHashCode();

        // Clones the component's whole GameObject (the callers instantiate window and pool components).
        public static T Instantiate<T>(T original, Transform parent) where T : Component
        {
            if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            return (T)Cloner.Clone(original, parent);
        }

        // Deferred to the end of the frame inside PlayerLoop.RunFrame, immediate outside it.
        public static void Destroy(Object obj)
        {
            if (IsNull(obj)) return;
            if (PlayerLoop.InFrame) PlayerLoop.DeferDestroy(obj);
            else obj.DestroyNow();
        }

        internal virtual void DestroyNow() => destroyed = true;

        // Keeps a root object across scene loads (SceneManager.LoadScene).
        public static void DontDestroyOnLoad(Object target) => (target as GameObject ?? ((Component)target).gameObject).keptOnLoad = true;

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

        /// <summary>
        /// Only components are searched, so asking for a GameObject or ScriptableObject type finds
        /// nothing, while Unity returns those objects too.
        /// </summary>
        public static T[] FindObjectsOfType<T>() where T : Object =>
            GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();
    }

    public class ScriptableObject : Object
    {
        /// <summary>
        /// Only constructs the object, while Unity also sends Awake and OnEnable to a new
        /// ScriptableObject.
        /// </summary>
        public static T CreateInstance<T>() where T : ScriptableObject => (T)Activator.CreateInstance(typeof(T), true);
    }
}
