/*
 * Code-behind for the minimum-RPM test screen. After the markup loads, it binds two named text
 * blocks one-way to the model's current read rotation and commanded fertilizer rotation. It also
 * starts the model's test on load and stops it on unload.
 */
using Avalonia.Controls;
using Avalonia.Data;
using Avalonia.Interactivity;
using Avalonia.Markup.Xaml;
using Solribex.Apresentacao.Avalonia.Extensoes;
using Solribex.Apresentacao.Avalonia.Preview;
using Solribex.Maquina.Controladores.ModeloAplicacao.Fertil;
using Solribex.Maquina.Mensagens.ModuloControlador.TiposControlador.Dados;

namespace Solribex.Maquina.Controladores.Apresentacao.Fertil.Configuracao.ModuloGeral;

public partial class ApresentacaoTesteRpmMinimo : UserControl<ModeloApresentacaoTesteRpmMinimo, IdentidadeTipoControlador, Void>
{
    public ApresentacaoTesteRpmMinimo()
    {
        // This must run first so the named controls exist for the lookups below.
        InitializeComponent();

        var textVelocidadeLida = this.FindLogicalControl<TextBlock>("TextVelocidadeLidaAtual");

        // The null-conditional skips binding when no control has that name. OneWay lets model
        // changes update the text, but nothing flows back.
        textVelocidadeLida?.Bind(
            TextBlock.TextProperty,
            new Binding(nameof(ModeloData.RotacaoLidaAtual))
            {
                Mode = BindingMode.OneWay
            }
        );

        var textRPM = this.FindLogicalControl<TextBlock>("TextRPM");

        textRPM?.Bind(
            TextBlock.TextProperty,
            new Binding(nameof(ModeloData.RotacaoInstrucaoFertilizador))
            {
                Mode = BindingMode.OneWay
            }
        );
    }

    // The minimum-RPM test runs while the screen is shown, and stops when it is left.
    protected override void OnLoaded(RoutedEventArgs e)
    {
        base.OnLoaded(e);
        ModeloData.IniciarTeste();
    }

    protected override void OnUnloaded(RoutedEventArgs e)
    {
        base.OnUnloaded(e);
        ModeloData.PararTeste();
    }
}
