using strange.extensions.mediation.api;

namespace strange.extensions.context.api
{
    /// A View that serves as the basis for a Context.
    public interface IContextView : IView
    {
        //Bootstrap lifecycle for Context
        IContext context { get; set; }
    }
}
