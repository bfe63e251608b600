using Solribex.Maquina.Controladores.ModeloAplicacao.Fertil;
using Solribex.Maquina.Controladores.ModeloAplicacao.Fertil.Resources;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.Sensores;
using Solribex.Maquina.Mensagens.Sementes.Dados;
using Solribex.Maquina.Controladores.Hardware.Fertil.Atuadores.ReparticaoSementeAgulhas;
using Avalonia.Controls.Shapes;
using Avalonia.Media;
using Solribex.Maquina.Mensagens.Sementes.Dados.TiposConfigReparticao;
using Avalonia.Interactivity;
using Solribex.Apresentacao.Avalonia;
using Solribex.UI.Controls.DropDrownOptions;
using InitSolution.Usuario.Dados;
using Solribex.Maquina.Mensagens.ModuloControlador.TiposControlador.Dados;
using Avalonia.Media.Immutable;
using Solribex.Apresentacao.Avalonia.Preview;

namespace Solribex.Maquina.Controladores.Apresentacao.Fertil.Configuracao.ModuloGeral
{
    public partial class ApresentacaoTesteCalibracao
        : UserControl<ModeloApresentacaoTesteCalibracao,IdentidadeTipoControlador, Void>
    {
    }
}
