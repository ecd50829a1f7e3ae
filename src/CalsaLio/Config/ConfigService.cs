/*
 * Caches each config by its type after loading it from Resources under the bare class name. A
 * missing asset logs a warning and returns null without being cached, so every later call tries
 * the load again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace CalsaLio.Config
{
    /// <summary>Loads each config from Resources under its type name, once.</summary>
    public class ConfigService : IConfigService
    {
        private readonly Dictionary<Type, AbstractConfig> configs = new Dictionary<Type, AbstractConfig>();

        public T GetConfig<T>() where T : AbstractConfig
        {
            if (configs.TryGetValue(typeof(T), out var cached))
                return (T)cached;

            // The path has no namespace part, so the asset name must equal the class name.
            var config = Resources.Load<T>(typeof(T).Name);
            if (config == null)
            {
                Debug.LogWarningFormat("[Config] No config {0} in Resources.", typeof(T).Name);
                return null;
            }
            configs[typeof(T)] = config;
            return config;
        }
    }
}
