using VeldaVik.Common;

namespace CalsaLio.Config
{
    /// <summary>A config asset served by IConfigService.</summary>
    public abstract class AbstractConfig : BaseConfig
    {
    }
}
