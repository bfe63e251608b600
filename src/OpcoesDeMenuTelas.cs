/*
 * Enumerates menu screen options as one-byte codes, with Nenhum at zero and the screens numbered
 * consecutively from one.
 */
namespace Solribex.Maquina.Controladores.Apresentacao.Fertil.Configuracao;

/// <summary>
/// The byte base type limits every member to 0 through 255 and makes each value one byte wide.
/// </summary>
public enum OpcoesDeMenuTelas : byte
{
    Nenhum = 0x00,
    TelaDoseTeorica = 0x01,
    TelaConfiguracaoDoAplicativo = 0x02,
    TelaTesteRPMMaximo = 0x03,
    TelaTesteCalibracao = 0x04,
    TelaTabelaDeDoses = 0x05,
    TelaConfiguracaoFertilMotorEletrico = 0x06,
    TelaListaDeAlarmes = 0x07,
    TelaTesteVolume = 0x08,
    TelaConfigurarTanque = 0x09,
    TelaOperacao = 0x0A,
    TelaSimular = 0x0B
}
