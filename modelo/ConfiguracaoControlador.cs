using System.Collections.Generic;
using System.Linq;

namespace Solribex.Maquina.Controladores.ModeloAplicacao.Fertil;

public enum TipoDeControle
{
    Hidraulico,
    Eletrico
}

/// <summary>
/// The settings a controller keeps.
/// </summary>
public class ConfiguracaoControlador
{
    public TipoDeControle TipoDeControle { get; set; }

    /// <summary>
    /// Working width, in metres.
    /// </summary>
    public float LarguraDeTrabalho { get; set; }

    public int QuantidadeDeSecoes { get; set; }

    /// <summary>
    /// Turns the motor makes in a calibration or volume test.
    /// </summary>
    public int GirosNoTesteDoMotor { get; set; }

    /// <summary>
    /// The motor's rotation in a test, in RPM.
    /// </summary>
    public float RpmNoTesteDoMotor { get; set; }

    /// <summary>
    /// In km/h.
    /// </summary>
    public float VelocidadeTeorica { get; set; }

    public List<ConfiguracaoMotor> Motores { get; set; } = new();

    public List<ConfiguracaoProduto> Produtos { get; set; } = new();

    /// <summary>
    /// Kilograms one turn of the motor delivers of the product; zero where none is kept.
    /// </summary>
    public float Calibracao(int produto, int motor) =>
        Produtos.ElementAtOrDefault(produto)?.CalibracaoPorMotor.ElementAtOrDefault(motor) ?? 0f;

    public ConfiguracaoSensorDeProfundidade SensorDeProfundidade { get; set; } = new();

    /// <summary>
    /// The positional motor's parameters, one entry per section and product.
    /// </summary>
    public List<ParametrosMotorPosicional> MotoresPosicionais { get; set; } = new();

    /// <summary>
    /// The three doses the operator picks from at work, in kg/ha.
    /// </summary>
    public ConfiguracaoDoses Doses { get; set; } = new();

    /// <summary>
    /// What the tank holds when full, in kg; the factory value is 500.
    /// </summary>
    public float CapacidadeTanque { get; set; } = 500f;
}

public class ConfiguracaoMotor
{
    public float PulsosPorVolta { get; set; }

    /// <summary>
    /// The power the motor starts from, in % of its full power.
    /// </summary>
    public float PotenciaInicial { get; set; }

    public float Proporcional { get; set; }

    public float Integral { get; set; }

    public float Derivativa { get; set; }
}

public class ConfiguracaoProduto
{
    public string Nome { get; set; } = string.Empty;

    /// <summary>
    /// Kilograms one turn of each motor delivers, by motor.
    /// </summary>
    public List<float> CalibracaoPorMotor { get; set; } = new();

    /// <summary>
    /// The highest rotation each motor reached in a maximum-RPM test, in RPM, by motor.
    /// </summary>
    public List<float> RpmMaximoPorMotor { get; set; } = new();
}

/// <summary>
/// A motor's readings: the rotation commanded and the one its pulses show (RPM), and the turns
/// counted since it was last started.
/// </summary>
public sealed record EstadoMotor(bool Ligado, float RotacaoComandada, float Rotacao, float Voltas);

/// <summary>
/// The depth sensor's settings: where it sits, the tractor's and the implement's angles it takes as
/// reference, and the filter on its readings.
/// </summary>
public class ConfiguracaoSensorDeProfundidade
{
    /// <summary>
    /// In cm.
    /// </summary>
    public float Distancia { get; set; }

    /// <summary>
    /// In cm.
    /// </summary>
    public float Altura { get; set; }

    /// <summary>
    /// In degrees.
    /// </summary>
    public float AnguloTrator { get; set; }

    /// <summary>
    /// In degrees.
    /// </summary>
    public float AnguloImplemento { get; set; }

    public byte Filtro { get; set; }
}

/// <summary>
/// What the depth sensor reads now: the tractor's and the implement's angles, in degrees.
/// </summary>
public sealed record AngulosSensorDeProfundidade(float AnguloTrator, float AnguloImplemento);
