using strange.extensions.mediation.impl;
using UnityEngine;

namespace CalsaLio.Strange
{
    public abstract class HMediator<T> : Mediator where T : MonoBehaviour
    {
        private T view;

        /// <summary>The view this mediator sits beside, on the same object.</summary>
        protected T View => view != null ? view : view = GetComponent<T>();

        public override void OnRegister()
        {
        }

        public override void OnRemove()
        {
        }
    }
}
