/*
 * Forwards user actions in this view to the presentation model: opening the start popup, starting,
 * stopping and saving the test, and refreshing the selected RPM when either selector changes. The
 * model's test-started event starts the progress bar, and the start popup's open and close events
 * set and clear the model's TesteInicializado flag. Handlers are attached on load and detached,
 * with the bar stopped, when the view leaves the logical tree.
 */
using System;
using Avalonia.Controls;
using Avalonia.Input;
using Avalonia.Interactivity;
using Avalonia.LogicalTree;
using Solribex.Apresentacao.Avalonia.Preview;
using Solribex.Maquina.Controladores.ModeloAplicacao.Fertil;
using Solribex.Maquina.Mensagens.ModuloControlador.TiposControlador.Dados;
using Solribex.Apresentacao.Avalonia.PopUp.DialogHostComp;

namespace Solribex.Maquina.Controladores.Apresentacao.Fertil.Configuracao.ModuloGeral;

public partial class ApresentacaoTesteRpmMaximo : UserControl<ModeloApresentacaoTesteRpmMaximo, IdentidadeTipoControlador, Void>
{
    public ApresentacaoTesteRpmMaximo()
    {
        InitializeComponent();
        // The danger and start popups are built in code; the save popup's content is in the XAML.
        PerigoPopUp.DialogContent = CriarConteudoPerigo();
        IniciarTestePopup.DialogContent = CriarConteudoIniciarTestePopup();
    }

    protected override void OnLoaded(RoutedEventArgs e)
    {
        base.OnLoaded(e);
        // Each subscription here is undone on detach, so the model and popup hold no handlers of a
        // removed view.
        ModeloApresentacao.EventoTesteInicializado += InicializarProgressBar;
        IniciarTestePopup.DialogOpened += DeshabilitarBotoes;
        IniciarTestePopup.DialogClosing += HabilitarBotoes;
    }
    protected override void OnDetachedFromLogicalTree(LogicalTreeAttachmentEventArgs e)
    {
        base.OnDetachedFromLogicalTree(e);
        ModeloApresentacao.EventoTesteInicializado -= InicializarProgressBar;
        IniciarTestePopup.DialogOpened -= DeshabilitarBotoes;
        IniciarTestePopup.DialogClosing -= HabilitarBotoes;
        // Stopping here keeps the bar from running after the view is gone, even if the test was
        // never stopped through the stop button.
        ProgressBar.StopCommand.Execute(null);
    }

    private void AbrirPopUpAtencao_Click(object? sender, RoutedEventArgs e)
    {
        IniciarTestePopup.OpenDialogCommand.Execute(null);
    }

    private void IniciarTeste_OnTapped(object? sender, TappedEventArgs e)
    {
        ModeloApresentacao.ComandoIniciarTesteFertilTestRpm.Execute(null);
    }

    private void PararButton_Click(object? sender, RoutedEventArgs e)
    {
        // The bar stops before the model's stop command runs, so the display halts even if that
        // command throws.
        ProgressBar.StopCommand.Execute(null);
        ModeloApresentacao.ComandoPararTesteFertilTestRpm.Execute(null);
        
    }

    private void SelectingItemsControl_OnSelectionChanged(object? sender, SelectionChangedEventArgs e)
    {
        // Both selectors call the same model update.
        ModeloApresentacao.UpdateRpmMaximoSelecionado();
    }

    private void SelectingItemsControl1_OnSelectionChanged(object? sender, SelectionChangedEventArgs e)
    {
        ModeloApresentacao.UpdateRpmMaximoSelecionado();
    }


    private void InicializarProgressBar(object? sender, EventArgs e)
    {
        ProgressBar.StartCommand.Execute(null);
    }

    private void DeshabilitarBotoes(object? sender, DialogOpenedEventArgs e)
    {
        ModeloApresentacao.TesteInicializado = true;
    }

    private void HabilitarBotoes(object? sender, DialogClosingEventArgs e)
    {
        ModeloApresentacao.TesteInicializado = false;
    }
    
    private void SaveButton_Click(object? sender, RoutedEventArgs e)
    {
        ModeloApresentacao.ComandoSalvar.Execute(null);
    }
}
