// Stand-in for StrangeIoC's [Inject]: marks the fields and properties that the injection binder fills.

using System;

[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
public class InjectAttribute : Attribute
{
}
