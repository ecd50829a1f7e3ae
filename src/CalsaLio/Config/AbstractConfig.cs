using VeldaVik.Common;

namespace CalsaLio.Config
{
    /// <summary>A config asset served by IConfigService (ApplyJson comes from BaseConfig).</summary>
    public abstract class AbstractConfig : BaseConfig
    {
    }
}
