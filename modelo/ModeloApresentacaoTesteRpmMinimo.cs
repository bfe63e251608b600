using System;
using Solribex.Maquina.Mensagens.ModuloControlador.TiposControlador.Dados;

namespace Solribex.Maquina.Controladores.ModeloAplicacao.Fertil;

/// <summary>
/// The minimum-RPM test: the controller's motor runs at its minimum command, the initial power of
/// its settings, and the screen follows the rotation commanded and the one its pulses show.
/// </summary>
public class ModeloApresentacaoTesteRpmMinimo : ModeloApresentacaoBase<IdentidadeTipoControlador>
{
    private const int Motor = 0;

    private int _rotacaoInstrucaoFertilizador;
    private int _rotacaoLidaAtual;

    /// <summary>
    /// The rotation the controller commands its motor to, in RPM.
    /// </summary>
    public int RotacaoInstrucaoFertilizador
    {
        get => _rotacaoInstrucaoFertilizador;
        private set => SetProperty(ref _rotacaoInstrucaoFertilizador, value);
    }

    /// <summary>
    /// The rotation the motor's pulses show now, in RPM.
    /// </summary>
    public int RotacaoLidaAtual
    {
        get => _rotacaoLidaAtual;
        private set => SetProperty(ref _rotacaoLidaAtual, value);
    }

    /// <summary>
    /// The test starts only when the screen is shown (IniciarTeste).
    /// </summary>
    protected override void Carregar()
    {
    }

    /// <summary>
    /// Turns the motor at the initial power of its settings and follows its readings.
    /// </summary>
    public void IniciarTeste()
    {
        var potenciaInicial = Controlador.LerConfiguracao(Parametro).Motores[Motor].PotenciaInicial;
        Controlador.LeiturasAtualizadas += AtualizarLeituras;
        Controlador.AcionarMotorPorPotencia(Parametro, Motor, potenciaInicial);
        AtualizarLeituras(this, EventArgs.Empty);
    }

    public void PararTeste()
    {
        Controlador.LeiturasAtualizadas -= AtualizarLeituras;
        Controlador.PararMotor(Parametro, Motor);
        AtualizarLeituras(this, EventArgs.Empty);
    }

    private void AtualizarLeituras(object? sender, EventArgs e)
    {
        var motor = Controlador.LerMotor(Parametro, Motor);
        RotacaoInstrucaoFertilizador = (int)MathF.Round(motor.RotacaoComandada);
        RotacaoLidaAtual = (int)MathF.Round(motor.Rotacao);
    }
}
