using System.Collections.Generic;
using Solribex.Infraestrutura.Dependency;
// issues 4-6: using Solribex.Maquina.Controladores.Apresentacao.Fertil.Configuracao.ModuloConfiguracaoControladorFertil;
using Solribex.Maquina.Controladores.Apresentacao.Fertil.Configuracao.ModuloGeral;

namespace Solribex.Maquina.Controladores.Apresentacao.Fertil.Configuracao.DependencyInversion;

/// <summary>
/// Container builder for the fertilizer controller configuration screens, built from a fixed
/// registration list.
/// </summary>
public class ApresentacaoFertilConfiguracaoContainerRegistration: ImmutableContainerBuilder
{
    public ApresentacaoFertilConfiguracaoContainerRegistration() : base(GetRegistrations())
    {
    }

    /// <summary>
    /// Lazy iterator: its body runs only when the base enumerates it, so a new screen needs just
    /// another yield line.
    /// </summary>
    private static IEnumerable<ContainerRegistration> GetRegistrations()
    {
        // issue 4: yield return CreateTransient<ApresentacaoConfiguracaoFertilMotorHidraulico>();
        // issue 5: yield return CreateTransient<ApresentacaoConfiguracaoFertilMotorEletrico>();
        // issue 6: yield return CreateTransient<ApresentacaoConfiguracaoSensorDeProfundidade>();
        yield return CreateTransient<ApresentacaoConfiguracaoControlaodor>();
        // issue 9: yield return CreateTransient<ApresentacaoTesteCalibracao>();
        // issue 10: yield return CreateTransient<ApresentacaoTabelaCalibracao>();
        // issue 7: yield return CreateTransient<ApresentacaoTesteRpmMaximo>();
        yield return CreateTransient<ApresentacaoTesteVolume>();
        // issue 12: yield return CreateTransient<ApresentacaoVelocidadeSimulada>();

    }
}
