using System.Collections.Generic;
using UnityEngine.Events;

namespace CalsaLio.API
{
    /// <summary>Actions for a dev menu, one per label (a new action replaces the old one).</summary>
    public class DevelopmentApi
    {
        private readonly Dictionary<string, UnityAction> customDevActions = new Dictionary<string, UnityAction>();

        public IReadOnlyDictionary<string, UnityAction> CustomDevActions => customDevActions;

        public void AddCustomDevAction(string label, UnityAction action)
        {
            customDevActions[label] = action;
        }
    }
}
