// Stand-in for StrangeIoC's CommandBinding: the commands that a signal runs, in order.

using System;
using System.Collections.Generic;

namespace strange.extensions.command.impl
{
    public class CommandBinding
    {
        internal readonly List<Type> commands = new List<Type>();

        public CommandBinding To<T>() where T : Command
        {
            commands.Add(typeof(T));
            return this;
        }
    }
}
