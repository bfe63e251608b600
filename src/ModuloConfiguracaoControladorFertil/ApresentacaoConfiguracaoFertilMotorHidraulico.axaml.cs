/*
 * Avalonia view code-behind that hands user actions to its presentation model: on load it gives
 * the model the save popup's open command, the button runs the back command, and selection changes
 * call the motor-change function.
 */
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.Markup.Xaml;
using Solribex.Apresentacao.Avalonia.Inputs;
using Solribex.Apresentacao.Avalonia.Preview;
using Solribex.Maquina.Controladores.ModeloAplicacao.Fertil;
using Solribex.Maquina.Mensagens.ModuloControlador.TiposControlador.Dados;

namespace Solribex.Maquina.Controladores.Apresentacao.Fertil.Configuracao.ModuloConfiguracaoControladorFertil;

public partial class ApresentacaoConfiguracaoFertilMotorHidraulico : UserControl
    <ModeloApresentacaoConfiguracaoMotorHidraulico, IdentidadeTipoControlador, Void>
{
    public ApresentacaoConfiguracaoFertilMotorHidraulico()
    {
        InitializeComponent();
    }

    protected override void OnLoaded(RoutedEventArgs e)
    {
        base.OnLoaded(e);
        // This is set only after loading, so the model cannot open the save dialog from this view
        // before then.
        ModeloApresentacao.ShowPopupSalvar = PopUpSalvarCompleta.OpenDialogCommand;
    }

    private void Button_OnClick(object? sender, RoutedEventArgs e)
    {
        // The command runs with a null parameter, so it must not depend on one.
        ModeloApresentacao.ComandoVoltar.Execute(null);
    }

    private void SelectingItemsControl_OnSelectionChanged(object? sender, SelectionChangedEventArgs e)
    {
        ModeloApresentacao.FuncaoAlterarMotor();
    }
}
