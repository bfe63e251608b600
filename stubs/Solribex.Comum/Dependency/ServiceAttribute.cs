// Stand-in for the maker's dependency container: marks a field the container fills after it
// creates the object. This stand-in fills nothing; nothing here reads such a field.
using System;

namespace Solribex.Infraestrutura.Dependency;

[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
public sealed class ServiceAttribute<T> : Attribute
{
}
