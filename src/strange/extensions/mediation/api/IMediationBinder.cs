using strange.framework.api;

namespace strange.extensions.mediation.api
{
    /// <summary>
    /// BindView accepts only MonoBehaviour types, enforced by its generic constraint; Trigger takes
    /// any IView.
    /// </summary>
    public interface IMediationBinder : IBinder
    {
        //Trigger a mediator in response to View status.
        //Generally this should only be called by your ContextView.
        void Trigger(MediationEvent evt, IView view);

        //Bind a View to a Mediator. One per View. One per Mediator.
        IMediationBinding BindView<T>()
            where T:UnityEngine.MonoBehaviour;
    }
}
