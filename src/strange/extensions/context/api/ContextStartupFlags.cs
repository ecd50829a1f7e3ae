using System;

namespace strange.extensions.context.api
{
    /// Startup Flags for Contexts.
    /// 
    /// ContextStartupFlags instruct Contexts in the way they they are expected to bind, 
    /// initialize, and launch.
    /// 
    /// These flags may be combined as needed, as in ContextStartupFlags.MANUAL_MAPPING MANUAL_LAUNCH. 
    /// At binding time, setting a flag automatically clears any opposing flag. (For instance, if 
    /// MANUAL_MAPPING is previously set, including AUTOMATIC will clear MANUAL_MAPPING.)
    [Flags]
    public enum ContextStartupFlags
    {
        /// <summary>
        /// AUTOMATIC is zero, so HasFlag(AUTOMATIC) is always true; check that neither manual bit
        /// is set.
        /// </summary>
        AUTOMATIC = 0,
        /// <summary>
        /// Both manual flags together give 0x3.
        /// </summary>
        MANUAL_MAPPING = 0x1,
        //Fires START event to extensions and performs postBindings activities
        MANUAL_LAUNCH = 0x2
    }
}
