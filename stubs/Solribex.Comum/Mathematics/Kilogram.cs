// Stand-in for the maker's physical-units library: a mass in kilograms.
namespace Solribex.Mathematics.Model.Dimensions.Mass;

public readonly record struct Kilogram(float Value)
{
    public static Kilogram Zero => new(0f);
}
