using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Input;
using CommunityToolkit.Mvvm.Input;
using Solribex.Maquina.Controladores.Utils;
using Solribex.Maquina.Mensagens.ModuloControlador.TiposControlador.Dados;

namespace Solribex.Maquina.Controladores.ModeloAplicacao.Fertil;

/// <summary>
/// The simulated speed and the sections the controller works with, and work at one of the doses it
/// keeps: the motor turns at the rotation the dose calls for, the real dose follows from the
/// rotation it reports, and the tank empties by what the turns deliver.
/// </summary>
public class ModeloApresentacaoVelocidadeSimulada : ModeloApresentacaoBase<IdentidadeTipoControlador>
{
    /// <summary>
    /// The top of the simulated speed, in km/h (the tachometer's scale).
    /// </summary>
    private const float VelocidadeMaxima = 50f;

    /// <summary>
    /// The motor that doses the product (the first of the products kept).
    /// </summary>
    private const int Motor = 0;

    private float _velocidadeSimulada;
    private float _dose;
    private float _doseReal;
    private float _larguraAplicacao;
    private float _produtoNoTanque;
    private bool _trabalhando;
    private float _voltas;

    public ModeloApresentacaoVelocidadeSimulada()
    {
        AlterarVelocidadeCommand =
            new RelayCommand<string>(passo => AlterarVelocidade(float.Parse(passo!, CultureInfo.InvariantCulture)));
        SelecionarDoseCommand = new RelayCommand<float>(SelecionarDose);
        LigarDesligarCommand = new RelayCommand(LigarDesligar);
        VoltarCommand = new RelayCommand(VoltarTela);
    }

    public ConfiguracaoControlador Configuracao { get; private set; } = new();

    public IReadOnlyList<SecoesSimulacao> Secoes { get; private set; } = Array.Empty<SecoesSimulacao>();

    /// <summary>
    /// In km/h.
    /// </summary>
    public float VelocidadeSimulada
    {
        get => _velocidadeSimulada;
        private set => SetProperty(ref _velocidadeSimulada, value);
    }

    /// <summary>
    /// The dose the motor's rotation lays, in kg/ha.
    /// </summary>
    public float DoseReal
    {
        get => _doseReal;
        private set { if (SetProperty(ref _doseReal, value)) OnPropertyChanged(nameof(DesvioDose)); }
    }

    /// <summary>
    /// How far the real dose is from the one picked, in % of it.
    /// </summary>
    public float DesvioDose => _dose > 0f ? (DoseReal - _dose) / _dose * 100f : 0f;

    /// <summary>
    /// What one turn of the motor delivers, in kg.
    /// </summary>
    public float PesoCalibracao { get; private set; }

    /// <summary>
    /// The width of the sections on, in metres.
    /// </summary>
    public float LarguraAplicacao
    {
        get => _larguraAplicacao;
        private set => SetProperty(ref _larguraAplicacao, value);
    }

    public float CapacidadeTanque => Configuracao.CapacidadeTanque;

    /// <summary>
    /// In kg.
    /// </summary>
    public float ProdutoNoTanque
    {
        get => _produtoNoTanque;
        private set => SetProperty(ref _produtoNoTanque, value);
    }

    /// <summary>
    /// Set by the power toggle before it runs <see cref="LigarDesligarCommand"/>.
    /// </summary>
    public bool Trabalhando
    {
        get => _trabalhando;
        set => SetProperty(ref _trabalhando, value);
    }

    /// <summary>
    /// Takes "-1" or "1": the step in km/h.
    /// </summary>
    public ICommand AlterarVelocidadeCommand { get; }

    /// <summary>
    /// Takes the dose picked, in kg/ha.
    /// </summary>
    public ICommand SelecionarDoseCommand { get; }

    public ICommand LigarDesligarCommand { get; }

    public ICommand VoltarCommand { get; }

    /// <summary>
    /// The motor rotation (RPM) that lays the dose (kg/ha) at the speed (km/h) over the width (m),
    /// one turn delivering the calibration (kg): a hectare is 10 000 m², so the product flows at
    /// dose × speed × width / 600 kg per minute.
    /// </summary>
    private static float RotacaoParaDose(float dose, float velocidade, float largura, float calibracao) =>
        calibracao > 0f ? dose * velocidade * largura / 600f / calibracao : 0f;

    /// <summary>
    /// The dose (kg/ha) that a motor turning at the rotation (RPM) lays: the rule above, reversed.
    /// </summary>
    private static float DoseDaRotacao(float rotacao, float velocidade, float largura, float calibracao) =>
        velocidade > 0f && largura > 0f ? rotacao * calibracao * 600f / (velocidade * largura) : 0f;

    /// <summary>
    /// Sends the simulated speed and the sections' states to the controller; at work the
    /// motor follows at once.
    /// </summary>
    public void AlterarComandoVelocidadeSimulada()
    {
        Controlador.AlterarVelocidadeSimulada(
            Parametro, new ComandoVelocidadeSimulada(VelocidadeSimulada, Secoes.Select(s => s.Status).ToList()));
        LarguraAplicacao = LarguraDasSecoesLigadas();
        if (Trabalhando)
        {
            AcionarMotor();
        }
    }

    protected override void Carregar()
    {
        Configuracao = Controlador.LerConfiguracao(Parametro);
        PesoCalibracao = Configuracao.Calibracao(0, Motor);
        _dose = Configuracao.Doses.DoseUm;
        ProdutoNoTanque = Configuracao.CapacidadeTanque;
        // Sections the controller has no state for yet are on.
        var comando = Controlador.LerVelocidadeSimulada(Parametro);
        VelocidadeSimulada = comando.Velocidade;
        Secoes = Enumerable.Range(0, Configuracao.QuantidadeDeSecoes)
            .Select(i => new SecoesSimulacao(i + 1, i >= comando.Secoes.Count || comando.Secoes[i]))
            .ToList();
        LarguraAplicacao = LarguraDasSecoesLigadas();
        OnPropertyChanged(string.Empty);
    }

    /// <summary>
    /// The working width split evenly over the sections, times the sections on.
    /// </summary>
    private float LarguraDasSecoesLigadas() =>
        Configuracao.LarguraDeTrabalho * Secoes.Count(s => s.Status) / Configuracao.QuantidadeDeSecoes;

    private void AlterarVelocidade(float passo)
    {
        VelocidadeSimulada = Math.Clamp(VelocidadeSimulada + passo, 0f, VelocidadeMaxima);
        AlterarComandoVelocidadeSimulada();
    }

    private void SelecionarDose(float dose)
    {
        _dose = dose;
        OnPropertyChanged(nameof(DesvioDose));
        if (Trabalhando)
        {
            AcionarMotor();
        }
    }

    private void LigarDesligar()
    {
        if (Trabalhando)
        {
            AcionarMotor();
            _voltas = Controlador.LerMotor(Parametro, Motor).Voltas;
            Controlador.LeiturasAtualizadas += AtualizarLeituras;
        }
        else
        {
            Controlador.LeiturasAtualizadas -= AtualizarLeituras;
            Controlador.PararMotor(Parametro, Motor);
            DoseReal = 0f;
        }
    }

    private void AcionarMotor() =>
        Controlador.AcionarMotorPorRotacao(
            Parametro, Motor, RotacaoParaDose(_dose, VelocidadeSimulada, LarguraAplicacao, PesoCalibracao));

    private void AtualizarLeituras(object? sender, EventArgs e)
    {
        var motor = Controlador.LerMotor(Parametro, Motor);
        DoseReal = DoseDaRotacao(motor.Rotacao, VelocidadeSimulada, LarguraAplicacao, PesoCalibracao);
        ProdutoNoTanque = Math.Max(0f, ProdutoNoTanque - (motor.Voltas - _voltas) * PesoCalibracao);
        _voltas = motor.Voltas;
    }
}
