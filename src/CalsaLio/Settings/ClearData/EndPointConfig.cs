/*
 * Serializable pair of an endpoint URL string and an API key string.
 */
using System;

namespace CalsaLio.Settings.ClearData
{
    [Serializable]
    public struct EndPointConfig
    {
        public string url;
        public string xApiKey;
    }
}
