using System.Collections.Generic;
using Solribex.Maquina.Mensagens.ModuloControlador.TiposControlador.Dados;

namespace Solribex.Maquina.Controladores.ModeloAplicacao.Fertil;

/// <summary>
/// The controller's system information and the parameters of its motor test.
/// </summary>
public class ModeloApresentacaoConfiguracaoControlador
    : ModeloApresentacaoParametrosDoTesteDoMotor<IdentidadeTipoControlador>
{
    protected override IEnumerable<IdentidadeTipoControlador> Controladores => new[] { Parametro };
}
