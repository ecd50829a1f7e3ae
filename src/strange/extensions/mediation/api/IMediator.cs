namespace strange.extensions.mediation.api
{
    public interface IMediator
    {
        //In the case of an interdependency between View and Mediator, inject the View late
        UnityEngine.GameObject contextView { get; set; }

        /// <summary>
        /// Three parameterless hooks; all return void, so none can veto registration.
        /// </summary>
        void PreRegister();

        void OnRegister();

        void OnRemove();
    }
}
