/*
 * Builds the dependency container for the fertilizer configuration presentation types by passing a
 * fixed list of registrations to the ImmutableContainerBuilder base constructor. The list comes
 * from an iterator, so no registration is created until the base class enumerates it. Every listed
 * type is registered through CreateTransient, and adding a presentation type to this module means
 * adding one more yield line.
 */
using System.Collections.Generic;
using Solribex.Infraestrutura.Dependency;
using Solribex.Maquina.Controladores.Apresentacao.Fertil.Configuracao.ModuloConfiguracaoControladorFertil;
using Solribex.Maquina.Controladores.Apresentacao.Fertil.Configuracao.ModuloGeral;

namespace Solribex.Maquina.Controladores.Apresentacao.Fertil.Configuracao.DependencyInversion;

public class ApresentacaoFertilConfiguracaoContainerRegistration: ImmutableContainerBuilder
{
    /// <summary>
    /// GetRegistrations must be static because it is called in the base constructor argument,
    /// before this instance exists.
    /// </summary>
    public ApresentacaoFertilConfiguracaoContainerRegistration() : base(GetRegistrations())
    {
    }

    /// <summary>
    /// Each enumeration of the returned sequence calls CreateTransient again and yields new
    /// registration objects.
    /// </summary>
    private static IEnumerable<ContainerRegistration> GetRegistrations()
    {
        yield return CreateTransient<ApresentacaoConfiguracaoFertilMotorHidraulico>();
        yield return CreateTransient<ApresentacaoConfiguracaoFertilMotorEletrico>();
        yield return CreateTransient<ApresentacaoConfiguracaoSensorDeProfundidade>();
        yield return CreateTransient<ApresentacaoConfiguracaoControlaodor>();
        yield return CreateTransient<ApresentacaoTesteCalibracao>();
        yield return CreateTransient<ApresentacaoTabelaCalibracao>();
        yield return CreateTransient<ApresentacaoTesteRpmMaximo>();
        yield return CreateTransient<ApresentacaoTesteRpmMinimo>();
        yield return CreateTransient<ApresentacaoTesteVolume>();
        yield return CreateTransient<ApresentacaoVelocidadeSimulada>();
        yield return CreateTransient<ApresentacaoTrabalho>();
        yield return CreateTransient<ApresentacaoConfiguracaoDoAplicativo>();

    }
}
