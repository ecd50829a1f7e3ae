using UnityEngine;

namespace CalsaLio.Managers
{
    /// <summary>The canvas the windows are shown under.</summary>
    public class WindowCanvas : MonoBehaviour
    {
        [SerializeField]
        private Transform windowParent;

        public Transform WindowParent => windowParent != null ? windowParent : transform;
    }
}
