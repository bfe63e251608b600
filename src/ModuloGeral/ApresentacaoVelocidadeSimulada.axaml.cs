/*
 * Code-behind for an Avalonia view in which clicking a status button flips the on/off state of the
 * simulation section bound to it, then has the presentation model rebuild the simulated-speed
 * command.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.Layout;
using Avalonia.Markup.Xaml;
using Avalonia.Media;
using Solribex.Apresentacao.Avalonia.Buttons;
using Solribex.Apresentacao.Avalonia.Inputs.TextBoxTypes.NumericNullTextBoxes;
using Solribex.Apresentacao.Avalonia.Preview;
using Solribex.Maquina.Controladores.ModeloAplicacao.Fertil;
using Solribex.Maquina.Mensagens.ModuloControlador.TiposControlador.Dados;

namespace Solribex.Maquina.Controladores.Apresentacao.Fertil.Configuracao.ModuloGeral;

public partial class ApresentacaoVelocidadeSimulada : UserControl<ModeloApresentacaoVelocidadeSimulada, IdentidadeTipoControlador, Void
    >
{
    public ApresentacaoVelocidadeSimulada()
    {
        InitializeComponent();
    }

    private void Button_OnClick(object? sender, RoutedEventArgs e)
    {
        // Clicks from any other control, or from a button whose DataContext is not a simulation
        // section, are ignored.
        if (sender is not VStatusButton b)
            return;

        if (b.DataContext is not Utils.SecoesSimulacao item)
            return;

        item.Status = !item.Status;
        // Runs after the toggle so the rebuilt command sees the new status.
        ModeloApresentacao.AlterarComandoVelocidadeSimulada();
    }
}
