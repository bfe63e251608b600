/*
 * Code-behind for an Avalonia user control: once loaded, it gives its presentation model the save
 * popup's open command, and closing that popup runs the model's back command.
 */
namespace Solribex.Maquina.Controladores.Apresentacao.Fertil.Configuracao;

using System.Diagnostics.CodeAnalysis;
using Avalonia.Interactivity;
using Solribex.Apresentacao.Avalonia.Preview;
using Solribex.Maquina.Controladores.ModeloAplicacao.Fertil;
using Solribex.Maquina.Mensagens.ModuloControlador.TiposControlador.Dados;

public partial class ApresentacaoConfiguracaoControlaodor : UserControl<ModeloApresentacaoConfiguracaoControlador, IdentidadeTipoControlador, Void>
{
    public ApresentacaoConfiguracaoControlaodor()
    {
        this.InitializeComponent();
    }

    protected override void OnLoaded(RoutedEventArgs e)
    {
        base.OnLoaded(e);
        // The model only gets this command after the control has loaded, so until then
        // ShowPopupSalvar keeps its earlier value.
        this.ModeloApresentacao.ShowPopupSalvar = this.salvarPopUp.OpenDialogCommand;
    }

    /// <summary>
    /// Closing the save popup also goes back, by running the model's back command with a null
    /// parameter.
    /// </summary>
    private void PopupSalvarFechar_OnClick(object sender, RoutedEventArgs e) => this.ModeloApresentacao.ComandoVoltar.Execute(null);
}
