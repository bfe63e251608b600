using Avalonia.Markup.Xaml;
using Solribex.Apresentacao.Avalonia.Extensoes;
using Solribex.Maquina.Controladores.ModeloAplicacao.Fertil;
using Solribex.Maquina.Mensagens.ModuloControlador.TiposControlador.Dados;

namespace Solribex.Maquina.Controladores.Apresentacao.Fertil.Configuracao.ModuloGeral;

public partial class ApresentacaoTesteRpmMaximo : Solribex.Apresentacao.Avalonia.Preview.UserControl<ModeloApresentacaoTesteRpmMaximo, IdentidadeTipoControlador, Void>
{
    public ApresentacaoTesteRpmMaximo()
    {
        // Must run first: the named text blocks exist only after the XAML has been loaded.
        InitializeComponent();

        var textVelocidadeLeital = this.FindLogicalControl<Avalonia.Controls.TextBlock>("TextVelocidadeLeitalAtual");

        // Skipped without error if the XAML has no control with this name. OneWay means the
        // display follows the model and never writes back.
        textVelocidadeLeital?.Bind(
            Avalonia.Controls.TextBlock.TextProperty,
            new Avalonia.Data.Binding(nameof(ModeloData.RotacaoLeitalAtual))
            {
                Mode = Avalonia.Data.BindingMode.OneWay
            }
        );

        var textRPM = this.FindLogicalControl<Avalonia.Controls.TextBlock>("TextRPM");

        textRPM?.Bind(
            Avalonia.Controls.TextBlock.TextProperty,
            new Avalonia.Data.Binding(nameof(ModeloData.RotacaoInstrucaoFertilizador))
            {
                Mode = Avalonia.Data.BindingMode.OneWay
            }
        );
    }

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
