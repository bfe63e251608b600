// Stand-in for the maker's control library: the looks a templated control can take.
namespace Solribex.Apresentacao.Avalonia;

public enum TemplateType
{
    /// <summary>
    /// A filled box that shows the control's state, with its text on top.
    /// </summary>
    Image
}
