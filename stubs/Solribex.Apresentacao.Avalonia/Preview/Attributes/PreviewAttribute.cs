// Stand-in for the maker's screen framework: marks a screen with the key it is reached by.
using System;

namespace Solribex.Apresentacao.Avalonia.Preview.Attributes;

[AttributeUsage(AttributeTargets.Class)]
public sealed class PreviewAttribute : Attribute
{
    public string? CommunicationKey { get; set; }
}
