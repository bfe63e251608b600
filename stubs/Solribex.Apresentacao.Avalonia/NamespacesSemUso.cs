// Stand-in for the maker's libraries: namespaces the screens name in a using and take nothing from.
// Each holds one empty type, so that the name exists.
namespace Solribex.Apresentacao.Avalonia.Defaults
{
    internal static class EspacoDeNomes
    {
    }
}

namespace Solribex.Framework.Infraestrutura.Cultura
{
    internal static class EspacoDeNomes
    {
    }
}
