using Avalonia.Data.Converters;
using System;
using System.Collections;
using System.Globalization;
using System.Linq;

namespace Solribex.Maquina.Controladores.Apresentacao.Fertil.Configuracao.Converters;

/// <summary>
/// The first N items of a list, N being the parameter (a number or its text).
/// </summary>
public class TakeItemsConverter : IValueConverter
{
    public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture) =>
        (value as IEnumerable)?.Cast<object>()
            .Take(System.Convert.ToInt32(parameter, CultureInfo.InvariantCulture)).ToList();

    public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture) =>
        throw new NotSupportedException();
}
