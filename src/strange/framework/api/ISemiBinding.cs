/*
 * Managed list with a settable Enum constraint and a unique-values flag.
 */
using System;

namespace strange.framework.api
{
    public interface ISemiBinding : IManagedList
    {
        Enum constraint { get; set; }

        bool uniqueValues { get; set; }
    }
}
