using Avalonia.Controls;
using Avalonia.Interactivity;
using Solribex.Maquina.Controladores.ModeloAplicacao;
using Solribex.Maquina.Controladores.ModeloAplicacao.Fertil;
using Solribex.Maquina.Mensagens.ModuloControlador.TiposControlador.Dados;
using Solribex.Apresentacao.Avalonia.Buttons;

namespace Solribex.Maquina.Controladores.Apresentacao.Fertil.Configuracao.ModuloGeral;

public partial class ApresentacaoTesteCalibracao
    : Solribex.Apresentacao.Avalonia.Preview.UserControl<ModeloApresentacaoTesteCalibracao, IdentidadeTipoControlador, Void>
{
    public ApresentacaoTesteCalibracao()
    {
        InitializeComponent();
    }

    private void NovoTesteClick(object? sender, RoutedEventArgs e)
    {
        // Handler is wired only to the "Yes" button; its Command also closes the dialog, so this
        // runs alongside the close while the "No" button closes without setting Standby.
        GatewayProcesso.Instancia.Standby = true;
    }
}
