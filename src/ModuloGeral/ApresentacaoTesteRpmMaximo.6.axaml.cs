using Avalonia.Controls;
using Avalonia.Interactivity;
using Solribex.Maquina.Controladores.ModeloAplicacao.Fertil;
using Solribex.Maquina.Mensagens.ModuloControlador.TiposControlador.Dados;

namespace Solribex.Maquina.Controladores.Apresentacao.Fertil.Configuracao.ModuloGeral;

public partial class ApresentacaoTesteRpmMaximo : Solribex.Apresentacao.Avalonia.Preview.UserControl<ModeloApresentacaoTesteRpmMaximo, IdentidadeTipoControlador>
{
}
