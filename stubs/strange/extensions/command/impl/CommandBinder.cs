// Stand-in for StrangeIoC's (signal) CommandBinder: each dispatch of a bound signal makes, injects and executes
// its commands, with the signal's arguments injectable by their declared types.

using System;
using System.Collections.Generic;
using strange.extensions.injector.impl;
using strange.extensions.signal.api;

namespace strange.extensions.command.impl
{
    public class CommandBinder
    {
        private readonly InjectionBinder injectionBinder;
        private readonly Dictionary<Type, CommandBinding> bindings = new Dictionary<Type, CommandBinding>();

        public CommandBinder(InjectionBinder injectionBinder)
        {
            this.injectionBinder = injectionBinder;
        }

        public CommandBinding Bind<TSignal>()
        {
            var binding = GetBinding<TSignal>();
            if (binding != null)
            {
                return binding;
            }
            binding = new CommandBinding();
            bindings[typeof(TSignal)] = binding;
            if (injectionBinder.GetBinding<TSignal>() == null)
            {
                injectionBinder.Bind<TSignal>().ToSingleton();
            }
            var signal = (IBaseSignal)injectionBinder.GetInstance<TSignal>();
            signal.AddListener((s, args) => Run(binding, s, args));
            return binding;
        }

        public CommandBinding GetBinding<TSignal>()
        {
            bindings.TryGetValue(typeof(TSignal), out var binding);
            return binding;
        }

        private void Run(CommandBinding binding, IBaseSignal signal, object[] args)
        {
            var types = signal.GetTypes();
            foreach (var commandType in binding.commands.ToArray())
            {
                var bound = new List<Type>();
                for (var i = 0; i < types.Count && i < args.Length; i++)
                {
                    if (args[i] != null && injectionBinder.GetBinding(types[i]) == null)
                    {
                        injectionBinder.Bind(types[i]).ToValue(args[i]);
                        bound.Add(types[i]);
                    }
                }
                // This stub makes a new command with Activator on every dispatch and never reuses
                // it, whereas StrangeIoC's CommandBinder pools command instances by default.
                var command = (Command)Activator.CreateInstance(commandType);
                injectionBinder.Inject(command);
                bound.ForEach(injectionBinder.Unbind);
                command.Execute();
            }
        }
    }
}
