using System.Collections.Generic;

namespace Solribex.Maquina.Controladores.ModeloAplicacao.Fertil;

/// <summary>
/// The simulated speed the controller works at (km/h) and each section's state (on: true), by
/// section.
/// </summary>
public sealed record ComandoVelocidadeSimulada(float Velocidade, IReadOnlyList<bool> Secoes);
