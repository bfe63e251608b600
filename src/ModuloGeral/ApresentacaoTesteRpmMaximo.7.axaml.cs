using Avalonia.Controls;
using Avalonia.Interactivity;
using Solribex.Apresentacao.Avalonia.Preview;
using Solribex.Apresentacao.Avalonia.PopUp.DialogHostComp;
using Solribex.Maquina.Controladores.ModeloAplicacao.Fertil;
using Solribex.Maquina.Mensagens.ModuloControlador.TiposControlador.Dados;

namespace Solribex.Maquina.Controladores.Apresentacao.Fertil.Configuracao.ModuloGeral;

public partial class ApresentacaoTesteRpmMaximo : UserControl<ModeloApresentacaoTesteRpmMaximo, IdentidadeTipoControlador, Void>
{
    /// <summary>
    /// Code-behind for the save confirmation pop-up; both buttons close the enclosing dialog
    /// through the DialogHost named SalvarTeste.
    /// </summary>
    public ApresentacaoTesteRpmMaximo()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Runs alongside the Save button's close-dialog command; the body is empty.
    /// </summary>
    private void SaveButton_Click(object sender, RoutedEventArgs e)
    {
    }
}
