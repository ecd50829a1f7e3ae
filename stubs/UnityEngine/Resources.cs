// Stand-in for Unity's UnityEngine.Resources: Load<T>(name) makes the ScriptableObject T filled from
// <AppContext.BaseDirectory>/Resources/<name>.json; null when the file is missing.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        public static T Load<T>(string path) where T : ScriptableObject
        {
            var file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
            if (!File.Exists(file))
                return null;
            var asset = ScriptableObject.CreateInstance<T>();
            asset.name = Path.GetFileName(path);
            JsonUtility.FromJsonOverwrite(File.ReadAllText(file), asset);
            return asset;
        }
    }
}
