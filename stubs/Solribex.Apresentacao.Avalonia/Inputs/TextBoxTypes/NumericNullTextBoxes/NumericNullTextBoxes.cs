// Stand-in for the maker's control library: text boxes for a value that may be missing (null while
// the text is empty or not a number of that type).
using System.Globalization;

namespace Solribex.Apresentacao.Avalonia.Inputs.TextBoxTypes.NumericNullTextBoxes;

public class FloatNumericNullTextBox : NumericTextBox<float?>
{
    protected override bool TentarLer(string texto, out float? valor, out bool negativo)
    {
        var lido = float.TryParse(texto, NumberStyles.Float, CultureInfo.CurrentCulture, out var numero);
        valor = numero;
        negativo = numero < 0f;
        return lido;
    }
}

public class ByteNumericNullTextBox : NumericTextBox<byte?>
{
    protected override bool TentarLer(string texto, out byte? valor, out bool negativo)
    {
        var lido = byte.TryParse(texto, NumberStyles.Integer, CultureInfo.CurrentCulture, out var numero);
        valor = numero;
        negativo = false;
        return lido;
    }
}
