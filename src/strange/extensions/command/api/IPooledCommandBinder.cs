using System;
using strange.extensions.pool.impl;

namespace strange.extensions.command.api
{
    /// Declares support for pooled commands.
    public interface IPooledCommandBinder
    {
        /// <summary>
        /// Generic over T with no constraint; the Pool type comes from
        /// strange.extensions.pool.impl.
        /// </summary>
        Pool<T> GetPool<T>();

        /// Flags the binder to use command pooling.
        /// 
        /// WARNING! This option should only be set by the binder creator. Once this flag changes, 
        /// Strange assumes it to be static. Any code that undermines this causes undefined behavior.
        bool usePooling { get; set; }
    }
}
