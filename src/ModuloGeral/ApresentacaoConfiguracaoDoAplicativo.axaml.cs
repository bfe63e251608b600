/*
 * View code for the application configuration screen: once loaded, it hands the save popup's
 * open-dialog command to the view model, and a click handler runs the model's back command.
 */
using Avalonia.Interactivity;
using Solribex.Apresentacao.Avalonia.Preview;
using Solribex.Maquina.Controladores.ModeloAplicacao.Fertil;
using Solribex.Maquina.Mensagens.ModuloControlador.TiposControlador.Dados;

namespace Solribex.Maquina.Controladores.Apresentacao.Fertil.Configuracao.ModuloGeral;

public partial class ApresentacaoConfiguracaoDoAplicativo : UserControl<ModeloApresentacaoConfiguracaoDoAplicativo,
    IdentidadeTipoControlador[], Void>
{
    public ApresentacaoConfiguracaoDoAplicativo()
    {
        InitializeComponent();
    }

    protected override void OnLoaded(RoutedEventArgs e)
    {
        base.OnLoaded(e);

        // Set in OnLoaded rather than the constructor, so the model can only open the save popup
        // after the view has loaded.
        ModeloApresentacao.ShowPopupSalvar = salvarPopUp.OpenDialogCommand;
    }

    private void PopupSalvarFechar_OnClick(object? sender, RoutedEventArgs e)
    {
        // The click goes to the model's back command with a null argument.
        ModeloApresentacao.ComandoVoltar.Execute(null);
    }
}
