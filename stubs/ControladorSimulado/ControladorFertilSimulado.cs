// Plain stand-in for the fertilizer controller electronics. It keeps each controller's settings in a
// JSON file, as the device keeps them across restarts, and simulates its motors: the rotation
// climbs toward the command, and the turns are counted from the pulses the motor gives per turn.
// Time passes only through Avancar, which the start calls on a timer and tests call themselves.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using Solribex.Maquina.Controladores.ModeloAplicacao.Fertil;
using Solribex.Maquina.Mensagens.ModuloControlador.TiposControlador.Dados;

namespace Solribex.Maquina.Controladores.Simulado;

public class ControladorFertilSimulado : IControladorFertil
{
    /// <summary>
    /// The motors' rotation at full power, in RPM.
    /// </summary>
    public const float RotacaoMaxima = 120f;

    /// <summary>
    /// How fast a motor's rotation follows its command, in seconds.
    /// </summary>
    private const double ConstanteDeTempo = 0.4d;

    private readonly string _arquivo;
    private readonly Dictionary<byte, ConfiguracaoControlador> _configuracoes;
    private readonly Dictionary<(byte, int), Motor> _motores = new();

    /// <summary>
    /// The simulated speed and section states last set, by controller address; the device
    /// holds them while it runs.
    /// </summary>
    private readonly Dictionary<byte, ComandoVelocidadeSimulada> _velocidadesSimuladas = new();

    public ControladorFertilSimulado(string arquivo)
    {
        _arquivo = arquivo;
        _configuracoes = File.Exists(arquivo)
            ? JsonSerializer.Deserialize<Dictionary<byte, ConfiguracaoControlador>>(File.ReadAllText(arquivo))!
            : ConfiguracaoDeFabrica();
    }

    public event EventHandler? LeiturasAtualizadas;

    /// <summary>
    /// Whether the electronics answer; false stands for a pulled cable, which the screens learn
    /// with the next readings.
    /// </summary>
    public bool Conectado { get; set; } = true;

    public IReadOnlyList<IdentidadeTipoControlador> Controladores =>
        _configuracoes.Keys.Order().Select(endereco => new IdentidadeTipoControlador(endereco)).ToList();

    public ConfiguracaoControlador LerConfiguracao(IdentidadeTipoControlador controlador) =>
        Copiar(_configuracoes[controlador.Endereco]);

    public void GravarConfiguracao(IdentidadeTipoControlador controlador, ConfiguracaoControlador configuracao)
    {
        _configuracoes[controlador.Endereco] = Copiar(configuracao);
        var pasta = Path.GetDirectoryName(Path.GetFullPath(_arquivo))!;
        Directory.CreateDirectory(pasta);
        File.WriteAllText(
            _arquivo, JsonSerializer.Serialize(_configuracoes, new JsonSerializerOptions { WriteIndented = true }));
    }

    public void AcionarMotorPorRotacao(
        IdentidadeTipoControlador controlador, int motor, float rpm, float? voltas = null) =>
        Acionar(controlador, motor, Math.Min(rpm, RotacaoMaxima), voltas);

    public void AcionarMotorPorPotencia(IdentidadeTipoControlador controlador, int motor, float potencia) =>
        Acionar(controlador, motor, Math.Clamp(potencia, 0f, 100f) / 100f * RotacaoMaxima, null);

    public void PararMotor(IdentidadeTipoControlador controlador, int motor) => ObterMotor(controlador, motor).Parar();

    public EstadoMotor LerMotor(IdentidadeTipoControlador controlador, int motor)
    {
        var estado = ObterMotor(controlador, motor);
        return new EstadoMotor(estado.Ligado, estado.Comando, (float)estado.Rotacao, estado.Voltas);
    }

    /// <summary>
    /// Lets the given time pass on every motor, then reports the fresh readings.
    /// </summary>
    public void Avancar(TimeSpan intervalo)
    {
        var segundos = intervalo.TotalSeconds;
        foreach (var ((endereco, indice), motor) in _motores)
        {
            if (!motor.Ligado)
            {
                continue;
            }
            motor.Rotacao += (motor.Comando - motor.Rotacao) * (1d - Math.Exp(-segundos / ConstanteDeTempo));
            var pulsosPorVolta = Math.Max(1f, _configuracoes[endereco].Motores[indice].PulsosPorVolta);
            motor.Pulsos += motor.Rotacao / 60d * segundos * pulsosPorVolta;
            motor.Voltas = (float)(Math.Floor(motor.Pulsos) / pulsosPorVolta);
            if (motor.VoltasAlvo is { } alvo && motor.Voltas >= alvo)
            {
                motor.Voltas = alvo;
                motor.Parar();
            }
        }
        LeiturasAtualizadas?.Invoke(this, EventArgs.Empty);
    }

    private void Acionar(IdentidadeTipoControlador controlador, int motor, float rpm, float? voltas)
    {
        var estado = ObterMotor(controlador, motor);
        if (!estado.Ligado)
        {
            estado.Pulsos = 0d;
            estado.Voltas = 0f;
        }
        estado.Ligado = true;
        estado.Comando = rpm;
        estado.VoltasAlvo = voltas;
    }

    private Motor ObterMotor(IdentidadeTipoControlador controlador, int motor)
    {
        if (!_motores.TryGetValue((controlador.Endereco, motor), out var estado))
        {
            _motores[(controlador.Endereco, motor)] = estado = new Motor();
        }
        return estado;
    }

    private static ConfiguracaoControlador Copiar(ConfiguracaoControlador configuracao) =>
        JsonSerializer.Deserialize<ConfiguracaoControlador>(JsonSerializer.Serialize(configuracao))!;

    /// <summary>
    /// What a new device holds: two controllers, a hydraulic one with two motors and an
    /// electric one with one.
    /// </summary>
    private static Dictionary<byte, ConfiguracaoControlador> ConfiguracaoDeFabrica()
    {
        ConfiguracaoMotor NovoMotor() => new()
        {
            PulsosPorVolta = 20f, PotenciaInicial = 15f, Proporcional = 1.2f, Integral = 0.4f, Derivativa = 0.05f
        };
        ConfiguracaoProduto NovoProduto(string nome, float calibracao, int motores) =>
            new() { Nome = nome, CalibracaoPorMotor = Enumerable.Repeat(calibracao, motores).ToList() };

        return new Dictionary<byte, ConfiguracaoControlador>
        {
            [1] = new()
            {
                TipoDeControle = TipoDeControle.Hidraulico, LarguraDeTrabalho = 9f, QuantidadeDeSecoes = 6,
                GirosNoTesteDoMotor = 20, RpmNoTesteDoMotor = 30f, VelocidadeTeorica = 8f,
                Motores = { NovoMotor(), NovoMotor() },
                Produtos = { NovoProduto("Produto 1", 0.3f, 2), NovoProduto("Produto 2", 0.45f, 2) }
            },
            [2] = new()
            {
                TipoDeControle = TipoDeControle.Eletrico, LarguraDeTrabalho = 4.5f, QuantidadeDeSecoes = 3,
                GirosNoTesteDoMotor = 20, RpmNoTesteDoMotor = 30f, VelocidadeTeorica = 8f,
                Motores = { NovoMotor() },
                Produtos = { NovoProduto("Produto 1", 0.3f, 1), NovoProduto("Produto 2", 0.45f, 1) }
            }
        };
    }

    private sealed class Motor
    {
        public bool Ligado { get; set; }

        public float Comando { get; set; }

        public double Rotacao { get; set; }

        public double Pulsos { get; set; }

        public float Voltas { get; set; }

        public float? VoltasAlvo { get; set; }

        public void Parar()
        {
            Ligado = false;
            Comando = 0f;
            Rotacao = 0d;
            VoltasAlvo = null;
        }
    }

    /// <summary>
    /// The simulated depth sensor: how the tractor stands on the ground, in degrees.
    /// </summary>
    public float InclinacaoDoTrator { get; } = 1.5f;

    /// <summary>
    /// The implement's arm, hinged on the tractor, in cm.
    /// </summary>
    public float ComprimentoDoBraco { get; } = 120f;

    /// <summary>
    /// How far the arm's end is lowered below its hinge, in cm.
    /// </summary>
    public float ProfundidadeDoImplemento { get; } = 30f;

    /// <summary>
    /// The tractor's angle is its own; the implement's adds the slope of the lowered arm
    /// (to a tenth of a degree, as the sensor reads).
    /// </summary>
    public AngulosSensorDeProfundidade LerAngulosSensorDeProfundidade(IdentidadeTipoControlador controlador)
    {
        var inclinacaoDoBraco =
            Math.Asin(Math.Clamp(ProfundidadeDoImplemento / ComprimentoDoBraco, -1f, 1f)) * 180d / Math.PI;
        return new AngulosSensorDeProfundidade(
            InclinacaoDoTrator, (float)Math.Round(InclinacaoDoTrator + inclinacaoDoBraco, 1));
    }

    public void AlterarVelocidadeSimulada(IdentidadeTipoControlador controlador, ComandoVelocidadeSimulada comando) =>
        _velocidadesSimuladas[controlador.Endereco] = comando with { Secoes = comando.Secoes.ToList() };

    public ComandoVelocidadeSimulada LerVelocidadeSimulada(IdentidadeTipoControlador controlador) =>
        _velocidadesSimuladas.TryGetValue(controlador.Endereco, out var comando)
            ? comando
            : new ComandoVelocidadeSimulada(0f, new List<bool>());
}
