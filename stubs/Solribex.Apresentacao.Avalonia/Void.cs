// Stand-in for the maker's control library: the result type of a screen that returns nothing.
namespace Solribex;

public readonly struct Void
{
}
