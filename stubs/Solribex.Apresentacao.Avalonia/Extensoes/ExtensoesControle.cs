// Stand-in for the maker's control library: finds a named control among the logical descendants
// of a control, as its XAML created them.
using System.Linq;
using Avalonia.Controls;
using Avalonia.LogicalTree;

namespace Solribex.Apresentacao.Avalonia.Extensoes;

public static class ExtensoesControle
{
    /// <summary>
    /// The first logical descendant of the given type and name, or null.
    /// </summary>
    public static T? FindLogicalControl<T>(this Control controle, string nome) where T : Control =>
        controle.GetLogicalDescendants().OfType<T>().FirstOrDefault(c => c.Name == nome);
}
