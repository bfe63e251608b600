/*
 * Loads the depth-sensor configuration screen from XAML, binds its named header, buttons and
 * dialog host to fields, and gives the presentation model the dialog's open command so the model
 * can show the save popup.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using Solribex.Apresentacao.Avalonia.Buttons;
using Solribex.Apresentacao.Avalonia.Headers;
using Solribex.Apresentacao.Avalonia.PopUp.DialogHostComp;
using Solribex.Maquina.Controladores.ModeloAplicacao.Fertil;
using Solribex.Maquina.Mensagens.ModuloControlador.TiposControlador.Dados;
using Preview = Solribex.Apresentacao.Avalonia.Preview;

namespace Solribex.Maquina.Controladores.Apresentacao.Fertil.Configuracao.ModuloConfiguracaoControladorFertil;

/// <summary>
/// Provê a interface visual para configuração do sensor de profundidade.
/// </summary>
public class ApresentacaoConfiguracaoSensorDeProfundidade : Preview.UserControl<
    ModeloApresentacaoConfiguracaoSensorDeProfundidade,
    IdentidadeTipoControlador,
    Void>
{
    internal VHeader BarraStatus;
    internal VButton SaveButton;
    internal VButton AnguloButton;
    internal VButton VoltarButton;
    internal DialogHost SalvarPopUp;

    /// <summary>
    /// Inicializa uma nova instância da apresentação de configuração do sensor de profundidade.
    /// </summary>
    public ApresentacaoConfiguracaoSensorDeProfundidade()
    {
        InitializeComponent(true);
        // This runs after InitializeComponent because SalvarPopUp is only assigned by the name
        // lookup there.
        ModeloApresentacao.ShowPopupSalvar = SalvarPopUp.OpenDialogCommand;
    }

    /// <summary>
    /// If no name scope or no element with a given name is found, the matching field is left null.
    /// </summary>
    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
        {
            AvaloniaXamlLoader.Load(this);
        }

        var nameScope = this.FindNameScope();
        BarraStatus = nameScope?.Find<VHeader>("BarraStatus");
        SaveButton = nameScope?.Find<VButton>("SaveButton");
        AnguloButton = nameScope?.Find<VButton>("AnguloButton");
        VoltarButton = nameScope?.Find<VButton>("VoltarButton");
        SalvarPopUp = nameScope?.Find<DialogHost>("SalvarPopUp");
    }
}
