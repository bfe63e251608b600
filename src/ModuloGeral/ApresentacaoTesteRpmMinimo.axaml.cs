using Avalonia.Markup.Xaml;
using Solribex.Apresentacao.Avalonia.Extensoes;
using Solribex.Maquina.Controladores.ModeloAplicacao.Fertil;
using Solribex.Maquina.Mensagens.ModuloControlador.TiposControlador.Dados;

namespace Solribex.Maquina.Controladores.Apresentacao.Fertil.Configuracao.ModuloGeral;

public partial class ApresentacaoTesteRpmMinimo : Solribex.Apresentacao.Avalonia.Preview.UserControl<ModeloApresentacaoTesteRpmMinimo, IdentidadeTipoControlador, Void>
{
    public ApresentacaoTesteRpmMinimo()
    {
        // Must run first: FindLogicalControl only finds controls created by loading the XAML.
        InitializeComponent();

        var textVelocidadeLeital = this.FindLogicalControl<Avalonia.Controls.TextBlock>("TextVelocidadeLeitalAtual");

        // If a name is missing from the XAML, the null check skips the binding silently. OneWay
        // keeps the view from writing to the model.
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

    // The minimum-RPM test runs while the screen is shown, and stops when it is left.
    protected override void OnLoaded(Avalonia.Interactivity.RoutedEventArgs e)
    {
        base.OnLoaded(e);
        ModeloData.IniciarTeste();
    }

    protected override void OnUnloaded(Avalonia.Interactivity.RoutedEventArgs e)
    {
        base.OnUnloaded(e);
        ModeloData.PararTeste();
    }
}
