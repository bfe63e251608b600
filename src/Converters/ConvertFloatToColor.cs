/*
 * Avalonia value converter that turns a signed deviation percentage into a shared brush for a
 * one-way binding, so an over-dose and an under-dose of the same size get the same colour.
 */
using Avalonia.Data.Converters;
using Avalonia.Media;
using Avalonia.Media.Immutable;
using System;
using System.Globalization;

namespace Solribex.Maquina.Controladores.Apresentacao.Fertil.Configuracao.Converters;

/// <summary>
/// Colours a deviation given in %: green within 5 %, yellow within 10 %, red beyond.
/// </summary>
public class ConvertFloatToColor : IValueConverter
{
    private static readonly IBrush Verde = new ImmutableSolidColorBrush(0xFF76FD9Eu);
    private static readonly IBrush Amarelo = new ImmutableSolidColorBrush(0xFFFFD60Au);
    private static readonly IBrush Vermelho = new ImmutableSolidColorBrush(0xFFE20613u);

    public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        // A string value is parsed with the binding's culture. For example, -7.5 becomes 7.5,
        // which gives yellow.
        var desvio = Math.Abs(System.Convert.ToSingle(value, culture));
        // Both limits are inclusive: exactly 5 is green and exactly 10 is yellow.
        return desvio <= 5f ? Verde : desvio <= 10f ? Amarelo : Vermelho;
    }

    /// <summary>
    /// Throws, so this converter cannot serve a two-way binding.
    /// </summary>
    public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture) =>
        throw new NotSupportedException();
}
