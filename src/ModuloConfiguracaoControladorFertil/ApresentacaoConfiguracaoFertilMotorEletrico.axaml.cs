/*
 * Avalonia view for positional motor configuration: once loaded it gives its model a command that
 * opens the save popup, and closing a popup runs the model's back command.
 */
using Avalonia.Interactivity;
using Solribex.Apresentacao.Avalonia.Preview;
using Solribex.Maquina.Controladores.ModeloAplicacao.Fertil;
using Solribex.Maquina.Mensagens.ModuloControlador.TiposControlador.Dados;

namespace Solribex.Maquina.Controladores.Apresentacao.Fertil.Configuracao.ModuloConfiguracaoControladorFertil
    ;

public partial class ApresentacaoConfiguracaoFertilMotorEletrico :
    UserControl
        <ModeloApresentacaoConfiguracaoMotorPosicional, IdentidadeTipoControlador, Void>
{
    public ApresentacaoConfiguracaoFertilMotorEletrico()
    {
        InitializeComponent();
    }

    protected override void OnLoaded(RoutedEventArgs e)
    {
        base.OnLoaded(e);
        // Assigned on load, after InitializeComponent has created SalvarPopUp, so the model can
        // open the save dialog without referencing the view.
        ModeloApresentacao.ShowPopupSalvar = SalvarPopUp.OpenDialogCommand;
    }

    /// <summary>
    /// The back command is run with no parameter.
    /// </summary>
    private void FecharPopUp_OnClick(object? sender, RoutedEventArgs e) =>
        ModeloApresentacao.ComandoVoltar.Execute(null);
}
