// Stand-in for the maker's control library: text boxes for a whole number and for a real number.
using System.Globalization;

namespace Solribex.Apresentacao.Avalonia.Inputs.TextBoxTypes.NumericTextBoxes;

public class IntegerNumericTextBox : NumericTextBox<int>
{
    protected override bool TentarLer(string texto, out int valor, out bool negativo)
    {
        var lido = int.TryParse(texto, NumberStyles.Integer, CultureInfo.CurrentCulture, out valor);
        negativo = valor < 0;
        return lido;
    }
}

public class FloatNumericTextBox : NumericTextBox<float>
{
    protected override bool TentarLer(string texto, out float valor, out bool negativo)
    {
        var lido = float.TryParse(texto, NumberStyles.Float, CultureInfo.CurrentCulture, out valor);
        negativo = valor < 0f;
        return lido;
    }
}
