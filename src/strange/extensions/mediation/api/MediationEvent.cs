namespace strange.extensions.mediation.api
{
    // When a MonoBehaviour is triggered it notifies the mediation binder
    public enum MediationEvent
    {
        // Happens after the normal MonoBehaviour Awake method is called.
        AWAKE,
        // Happens when a MonoBehaviour's OnDestroy runs.
        DESTROYED,
        // Happens when a MonoBehaviour is enabled.
        ENABLED,
        //Happens when a MonoBehaviour is disabled
        DISABLED
    }
}
