using Avalonia.Markup.Xaml;
using Solribex.Apresentacao.Avalonia.Extensoes;
using Solribex.Maquina.Controladores.ModeloAplicacao.Fertil;
using Solribex.Maquina.Mensagens.ModuloControlador.TiposControlador.Dados;

namespace Solribex.Maquina.Controladores.Apresentacao.Fertil.Configuracao.ModuloGeral;

public partial class ApresentacaoTesteRpmMaximo : Solribex.Apresentacao.Avalonia.Preview.UserControl<ModeloApresentacaoTesteRpmMaximo, IdentidadeTipoControlador, Void>
{
    private static object CriarTextoPrimeiroModelo(System.IServiceProvider provedor)
    {
        // uint.MaxValue is ARGB 0xFFFFFFFF, which is opaque white.
        var texto = new Avalonia.Controls.TextBlock
        {
            FontSize = 28d,
            Foreground = new Avalonia.Media.Immutable.ImmutableSolidColorBrush(uint.MaxValue)
        };

        // A binding with no path shows the data context itself, so each listed value is rendered
        // as its own text.
        texto.Bind(Avalonia.Controls.TextBlock.TextProperty, new Avalonia.Data.Binding());

        return texto;
    }

    private static object CriarTextoSegundoModelo(System.IServiceProvider provedor)
    {
        var texto = new Avalonia.Controls.TextBlock
        {
            FontSize = 28d,
            Foreground = new Avalonia.Media.Immutable.ImmutableSolidColorBrush(uint.MaxValue)
        };

        texto.Bind(Avalonia.Controls.TextBlock.TextProperty, new Avalonia.Data.Binding());

        return texto;
    }
}
