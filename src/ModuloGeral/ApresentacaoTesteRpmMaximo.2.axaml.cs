using Avalonia;
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.Threading;
using Solribex.Apresentacao.Avalonia.PopUp;
using Solribex.Apresentacao.Avalonia.Preview;
using Solribex.Framework.Infraestrutura.ModeloApresentacao.Constantes;
using Solribex.Infraestrutura.Dependency;
using Solribex.Maquina.Controladores.ModeloAplicacao.Fertil;
using Solribex.Maquina.Controladores.ModeloAplicacao.Fertil.Impl;
using Solribex.Maquina.Controladores.ModeloAplicacao.Fertil.Resources;
using Solribex.Maquina.Mensagens.Comandos.Controlador;
using Solribex.Maquina.Mensagens.ComponentesComuns.InformacoesMaquina;
using Solribex.Maquina.Mensagens.ModuloArea.Impl;
using Solribex.Maquina.Mensagens.ModuloControlador.TiposControlador.Dados;
using Solribex.Maquina.Mensagens.ModuloControlador.TiposControlador.Impl;
using Solribex.Maquina.Mensagens.ModuloFertil.Dados.Configuracoes;
using Solribex.Maquina.Mensagens.ModuloFertil.Impl.Configuracoes.TesteRpmParametros;
using Solribex.Mathematics.Model;

namespace Solribex.Maquina.Controladores.Apresentacao.Fertil.Configuracao.ModuloGeral;

public partial class ApresentacaoTesteRpmMaximo : UserControl<ModeloApresentacaoTesteRpmMaximo, IdentidadeTipoControlador, Void>
{
    /// <summary>
    /// View-model instance the page drives; the template-applied step reads IsPoder and IsManualOn
    /// from it, so it must be set before the template is applied.
    /// </summary>
    public ModeloApresentacaoTesteRpmMaximo ModeloApresentacao { get; set; }

    protected override void Inicializar()
    {
        base.Inicializar();
        ModeloApresentacao.IniciarTeste(true, false);
    }

    protected override void ManipularTemplate(TemplateAppliedEventArgs e)
    {
        base.ManipularTemplate(e);

        // If the run flag is still set while manual mode is off, it is cleared before restarting,
        // so Parar stays disabled and Iniciar, Voltar and the combo boxes become usable again.
        if (ModeloApresentacao.IsPoder
            && ModeloApresentacao.IsManualOn == false)
        {
            ModeloApresentacao.IsPoder = false;
        }

        ModeloApresentacao.IniciarTeste(true, true);

        ModeloApresentacao.CarregarConfiguracoes();
    }

    private void SelectingItemsControl1_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        // Marking the event handled while any of the three dialogs is open keeps a product change
        // from propagating behind a pending confirmation.
        if (PerigoPopUp.IsDialogOpen
            || IniciarTestePopup.IsDialogOpen
            || SalvarTeste.IsDialogOpen)
        {
            e.Handled = true;
        }
    }

    private void SelectingItemsControl_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        if (PerigoPopUp.IsDialogOpen
            || IniciarTestePopup.IsDialogOpen
            || SalvarTeste.IsDialogOpen)
        {
            e.Handled = true;
        }
    }

    private void PararButton_Click(object sender, RoutedEventArgs e)
    {
        PararButton.Focus();

        // Toggles rather than clears, so a second press sets IsPoder back to true.
        ModeloApresentacao.IsPoder = ModeloApresentacao.IsPoder == false;
    }
}
