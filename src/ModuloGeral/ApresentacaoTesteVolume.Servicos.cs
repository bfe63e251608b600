/*
 * Supplies the MemberNotNullWhen attribute used on IsValid below.
 */
using System.Diagnostics.CodeAnalysis;

using InfraestruturaVisual.ModeloInfraestruturaVisual;

using Solribex.Apresentacao.Avalonia.Preview;
using Solribex.Infraestrutura.Dependency;
using Solribex.Maquina.Controladores.ModeloAplicacao.Fertil;
using Solribex.Maquina.Controladores.RegistradorApresentacao.Fertil;
using Solribex.Maquina.Mensagens.ModuloControlador.TiposControlador.Dados;

namespace Solribex.Maquina.Controladores.Apresentacao.Fertil.Configuracao.ModuloGeral;

public partial class ApresentacaoTesteVolume : UserControl<ModeloApresentacaoTesteVolume, IdentidadeTipoControlador, Void>
{
    /// <summary>
    /// Both service fields are nullable and start at default, so they hold null unless assigned
    /// outside these declarations; each Service attribute names the field's interface type.
    /// </summary>
    [Service<IIniciadoraInfraestruturaVisual>] private readonly IIniciadoraInfraestruturaVisual? _iniciadoraInfraestrutura = default;
    [Service<IRegistrador>] private readonly IRegistrador? _registrador = default;

    /// <summary>
    /// After IsValid returns true, nullable analysis treats both fields as non-null; IsValid always
    /// returns true, and the attribute performs no runtime check.
    /// </summary>
    [MemberNotNullWhen(true, nameof(_iniciadoraInfraestrutura), nameof(_registrador))]
    public override bool IsValid => true;
}
