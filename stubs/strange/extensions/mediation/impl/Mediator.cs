// Stand-in for StrangeIoC's Mediator: a MonoBehaviour added beside its view by the MediationBinder.

using strange.extensions.mediation.api;
using UnityEngine;

namespace strange.extensions.mediation.impl
{
    public class Mediator : MonoBehaviour, IMediator
    {
        public GameObject contextView { get; set; }

        public virtual void PreRegister()
        {
        }

        public virtual void OnRegister()
        {
        }

        public virtual void OnRemove()
        {
        }
    }
}
