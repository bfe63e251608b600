namespace Solribex.Maquina.Mensagens.ModuloControlador.TiposControlador.Dados;

/// <summary>
/// Addresses one controller on the machine's bus.
/// </summary>
public sealed record IdentidadeTipoControlador(byte Endereco);
