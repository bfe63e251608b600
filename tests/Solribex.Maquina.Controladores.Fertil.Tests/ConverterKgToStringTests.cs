using System.Globalization;
using Solribex.Maquina.Controladores.Apresentacao.Fertil.Configuracao.Converters;
using Solribex.Mathematics.Model.Dimensions.Mass;
using Xunit;

namespace Solribex.Maquina.Controladores.Fertil.Tests;

public class ConverterKgToStringTests
{
    private readonly ConverterKgToString _conversor = new();

    [Fact]
    public void EscreveQuilogramasComPontoEPassaOutrosValores()
    {
        Assert.Equal("2.5", _conversor.Convert(new Kilogram(2.5f), typeof(string), null, new CultureInfo("pt-BR")));
        Assert.Equal(string.Empty, _conversor.Convert(null, typeof(string), null, CultureInfo.InvariantCulture));
        Assert.Equal(7, _conversor.Convert(7, typeof(string), null, CultureInfo.InvariantCulture));
    }

    [Fact]
    public void LeTextoComoQuilogramasEZeroParaOResto()
    {
        var cultura = CultureInfo.CurrentCulture;
        CultureInfo.CurrentCulture = new CultureInfo("pt-BR");
        try
        {
            var lido = _conversor.ConvertBack("3.25", typeof(Kilogram), null, CultureInfo.InvariantCulture);
            Assert.Equal(new Kilogram(3.25f), lido);
        }
        finally
        {
            CultureInfo.CurrentCulture = cultura;
        }
        Assert.Equal(Kilogram.Zero, _conversor.ConvertBack("", typeof(Kilogram), null, CultureInfo.InvariantCulture));
        Assert.Equal(Kilogram.Zero, _conversor.ConvertBack(null, typeof(Kilogram), null, CultureInfo.InvariantCulture));
        Assert.Equal(
            Kilogram.Zero, _conversor.ConvertBack(3.25f, typeof(Kilogram), null, CultureInfo.InvariantCulture));
        Assert.Equal(
            Kilogram.Zero, _conversor.ConvertBack("abc", typeof(Kilogram), null, CultureInfo.InvariantCulture));
    }
}
