/*
 * Code-behind for a control that runs a fertilizer calibration test by weight: button and tap
 * handlers forward to commands on the presentation model, while this class drives the progress bar
 * and two dialog hosts. The constructor fills the start dialog's template and the reset dialog's
 * content. A handler attached on load and detached on leaving the logical tree clears the model's
 * TesteInicializado flag whenever the start dialog closes.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.LogicalTree;
using Avalonia.Markup.Xaml;
using Avalonia.Media;
using Solribex.Apresentacao.Avalonia.Preview;
using Solribex.Apresentacao.Avalonia.PopUp.DialogHostComp;
using Solribex.Maquina.Controladores.ModeloAplicacao;
using Solribex.Maquina.Controladores.ModeloAplicacao.Fertil;
using Solribex.Maquina.Mensagens.ModuloControlador.TiposControlador.Dados;

namespace Solribex.Maquina.Controladores.Apresentacao.Fertil.Configuracao.ModuloGeral;

/// <summary>
///     Apresenta o teste de calibração do fertilizante por peso.
/// </summary>
public partial class ApresentacaoTesteCalibracao:UserControl<ModeloApresentacaoTesteCalibracao, IdentidadeTipoControlador, Void>


{

    public ApresentacaoTesteCalibracao()
    {
        // Must run first so the named dialog controls exist before their content is assigned.
        InitializeComponent();
        IniciarTestePopup.DialogContentTemplate = CriarTemplateTesteCalibracao();
        ZerarTeste.DialogContent = CriarConteudoZerarTeste();
    }

    /// <inheritdoc />
    protected override void OnLoaded(RoutedEventArgs e)
    {
        base.OnLoaded(e);

        // Subscribed on each load and removed on detach, so a reloaded control does not keep two
        // handlers.
        IniciarTestePopup.DialogClosing += HabilitarBotoes;
    }

    protected override void OnDetachedFromLogicalTree(LogicalTreeAttachmentEventArgs e)
    {
        base.OnDetachedFromLogicalTree(e);

        IniciarTestePopup.DialogClosing -= HabilitarBotoes;
        // Stops the progress bar once the control leaves the tree.
        ProgressBar.StopCommand.Execute(null);
    }


    private void PararButton_Click(object sender, RoutedEventArgs e)
    {
        ModeloApresentacao.ComandoPararTesteFertilPeso.Execute(null);
        ProgressBar.StopCommand.Execute(null);
    }

    private void AbrirPopUpAtencao_Click(object sender, RoutedEventArgs e)
    {
        // Opens the confirmation dialog only; the start command itself is sent from
        // IniciarTest_OnTapped.
        IniciarTestePopup.OpenDialogCommand.Execute(null);
    }

    private void IniciarTest_OnTapped(object sender, Avalonia.Input.TappedEventArgs e)
    {
        ModeloApresentacao.ComandoIniciarTesteFertilPeso.Execute(null);
    }

    private void SaveButton_Click(object sender, RoutedEventArgs e)
    {
        ModeloApresentacao.ComandoSalvarNovaCalibracao.Execute(null);
    }

    private void HabilitarBotoes(object? sender, DialogClosingEventArgs e)
    {
        // Runs on any close of the start dialog, whatever its result.
        ModeloApresentacao.TesteInicializado = false;
    }



    private void NovoTesteClick(object sender, RoutedEventArgs e)
    {
        ModeloApresentacao.ComandoNovoTeste.Execute(null);
        // After the model prepares a new test, the process gateway singleton is set to standby.
        GatewayProcesso.Instancia.Standby = true;
    }

    private void ZerarTesteClick(object sender, RoutedEventArgs e)
    {
        ModeloApresentacao.ComandoZerarTeste.Execute(null);
    }
}
