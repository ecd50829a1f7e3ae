namespace CalsaLio.Config
{
    public interface IConfigService
    {
        /// <summary>The config of type T, or null when it does not exist.</summary>
        T GetConfig<T>() where T : AbstractConfig;
    }
}
