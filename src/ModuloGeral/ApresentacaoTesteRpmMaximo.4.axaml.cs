#pragma warning disable IDE0073 // Missing or incorrect file header

#pragma warning restore IDE0073 // Missing or incorrect file header

namespace Solribex.Maquina.Controladores.Apresentacao.Fertil.Configuracao.ModuloGeral;


using Avalonia.Controls;

using Solribex.Apresentacao.Avalonia.Preview;
using Solribex.Infraestrutura.Dependency;
using Solribex.Maquina.Controladores.ModeloAplicacao.Fertil;
using Solribex.Maquina.Mensagens.ModuloControlador.TiposControlador.Dados;

using Solribex.Mathematics.Model;

public partial class ApresentacaoTesteRpmMaximo : UserControl<ModeloApresentacaoTesteRpmMaximo, IdentidadeTipoControlador, Void> {
}
