/*
 * Lists the menu screens as a byte-backed enumeration whose values follow declaration order from
 * zero.
 */
namespace Solribex.Maquina.Controladores.Apresentacao.Fertil.Configuracao.Converters;

public enum OpcoesDeMenuTelas : byte
{
    /// <summary>
    /// Being first, Nenhum is 0, the default value of any unassigned field of this type.
    /// </summary>
    Nenhum,
    TelaDoseTeorica,
    TelaConfiguracaoDoAplicativo,
    TelaInformacaoDoSistema,
    TelaConfiguracaoFertilMotorHidraulico,
    TelaTesteRPMMaximo,
    TelaTesteCalibracao,
    TelaTabelaDeDoses,
    TelaConfiguracaoFertilMotorEletrico,
    TelaOperacao,
    TelaMapaTrabalho,
    TelaRelatorio,
    TelaConfiguracoesGps,
    TelaInformacoesGps,
    TelaListaDeAlarmes,
    TelaConfiguracaoSecao,
    TelaDeslocamentoAntenaGps,
    TelaDeslocamentoImplementoGps,
    TelaStatus,
    TelaConfiguracaoPlacas,
    TelaTesteVolume,
    TelaTrabalho,
    /// <summary>
    /// Last member, value 22; inserting or reordering members shifts the values after it.
    /// </summary>
    TelaConfigurarTanque
}
