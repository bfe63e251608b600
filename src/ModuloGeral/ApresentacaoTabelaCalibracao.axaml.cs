using Solribex.Apresentacao.Avalonia.Preview;
using Solribex.Maquina.Controladores.ModeloAplicacao.Fertil;
using Solribex.Maquina.Mensagens.ModuloControlador.TiposControlador.Dados;

namespace Solribex.Maquina.Controladores.Apresentacao.Fertil.Configuracao.ModuloGeral;

/// <summary>
///     Apresenta a tabela de calibração do controlador: a calibração de cada produto em cada motor.
/// </summary>
public partial class ApresentacaoTabelaCalibracao
    : UserControl<ModeloApresentacaoTabelaCalibracao, IdentidadeTipoControlador, Void>
{
    public ApresentacaoTabelaCalibracao()
    {
        InitializeComponent();
    }
}
