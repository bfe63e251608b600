using System;
using System.Collections.Generic;
using Solribex.Maquina.Mensagens.ModuloControlador.TiposControlador.Dados;

namespace Solribex.Maquina.Controladores.ModeloAplicacao.Fertil;

/// <summary>
/// The fertilizer controller electronics as the models reach them.
/// </summary>
public interface IControladorFertil
{
    /// <summary>
    /// Raised each time the electronics report fresh readings (motor rotation, turns, the link).
    /// </summary>
    event EventHandler? LeiturasAtualizadas;

    /// <summary>
    /// Whether the electronics answer.
    /// </summary>
    bool Conectado { get; }

    IReadOnlyList<IdentidadeTipoControlador> Controladores { get; }

    /// <summary>
    /// A copy of the settings the controller keeps.
    /// </summary>
    ConfiguracaoControlador LerConfiguracao(IdentidadeTipoControlador controlador);

    void GravarConfiguracao(IdentidadeTipoControlador controlador, ConfiguracaoControlador configuracao);

    /// <summary>
    /// Turns the motor at the given rotation (RPM); with a number of turns, it stops by itself once
    /// they are done.
    /// </summary>
    void AcionarMotorPorRotacao(IdentidadeTipoControlador controlador, int motor, float rpm, float? voltas = null);

    /// <summary>
    /// Turns the motor at a share of its full power (0 to 100 %).
    /// </summary>
    void AcionarMotorPorPotencia(IdentidadeTipoControlador controlador, int motor, float potencia);

    void PararMotor(IdentidadeTipoControlador controlador, int motor);

    EstadoMotor LerMotor(IdentidadeTipoControlador controlador, int motor);

    /// <summary>
    /// Reads the depth sensor's present angles.
    /// </summary>
    AngulosSensorDeProfundidade LerAngulosSensorDeProfundidade(IdentidadeTipoControlador controlador);

    /// <summary>
    /// Sets the simulated speed and the sections' on/off states the controller works with.
    /// </summary>
    void AlterarVelocidadeSimulada(IdentidadeTipoControlador controlador, ComandoVelocidadeSimulada comando);

    /// <summary>
    /// The simulated speed and section states last set (speed 0 and no states before any).
    /// </summary>
    ComandoVelocidadeSimulada LerVelocidadeSimulada(IdentidadeTipoControlador controlador);
}
