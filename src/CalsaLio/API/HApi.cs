using strange.extensions.context.impl;

namespace CalsaLio.API
{
    /// <summary>
    /// The static facade the game calls. Its parts reach the models of the running context.
    /// </summary>
    public static class HApi
    {
        public static EconomyApi Economy { get; } = new EconomyApi();
        public static GameplayApi Gameplay { get; } = new GameplayApi();
        public static UtilsApi Utils { get; } = new UtilsApi();
        public static DevelopmentApi Development { get; } = new DevelopmentApi();

        internal static T Get<T>() => Context.firstContext.injectionBinder.GetInstance<T>();
    }
}
