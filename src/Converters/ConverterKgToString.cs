/*
 * Turns a Kilogram into plain numeric text for display and parses edited text back into a
 * Kilogram. Both directions use the invariant culture, so the text round-trips the same on any
 * machine locale.
 */
using Avalonia.Data;
using Avalonia.Data.Converters;
using System;
using System.Globalization;
using Solribex.Mathematics.Model.Dimensions.Mass;

namespace Solribex.Maquina.Controladores.Apresentacao.Fertil.Configuracao.Converters;

public class ConverterKgToString : IValueConverter
{

    public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        if (value == null)
            return string.Empty;

        // The check is on the exact type, so any value that is not exactly a Kilogram is handed
        // back unchanged.
        if (value.GetType() != typeof(Kilogram))
            return value;

        Kilogram kg = (Kilogram)value;

        return kg.Value.ToString(CultureInfo.InvariantCulture);
    }

    public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        // Null, non-string or empty input gives Kilogram.Zero instead of failing.
        if (value == null || value.GetType() != typeof(string) || string.IsNullOrEmpty((string)value))
        {
            return Kilogram.Zero;
        }
        string sValue = (string)value;

        // Read back as Convert writes it: with the invariant culture's dot.
        if (float.TryParse(sValue, NumberStyles.Float, CultureInfo.InvariantCulture, out float fValue))
        {
            return new Kilogram(fValue);
        }
        // Text that does not parse, such as "1,5" with a comma, also falls back to Kilogram.Zero.
        return Kilogram.Zero;
    }
}
