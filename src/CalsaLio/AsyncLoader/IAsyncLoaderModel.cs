namespace CalsaLio.AsyncLoader
{
    /// <summary>A loader that blocks the screen while something runs in the background.</summary>
    public interface IAsyncLoaderModel
    {
        /// <summary>Shows a blocking loader that hides itself after timeout seconds (realtime).</summary>
        void TryShow(float timeout);
        /// <summary>Shows the loader for the default timeout; blockInput false lets input through.</summary>
        void TryShow(bool blockInput);
        void TryHide();
    }
}
