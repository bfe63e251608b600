using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using CommunityToolkit.Mvvm.Input;
using Solribex.Maquina.Mensagens.ModuloControlador.TiposControlador.Dados;

namespace Solribex.Maquina.Controladores.ModeloAplicacao.Fertil;

/// <summary>
/// The calibration test by weight: the motor makes the controller's test turns at its test RPM, the
/// operator weighs what it delivered, and the average of the recorded runs over those turns is the
/// product's new calibration (kg per turn) for that motor.
/// </summary>
public class ModeloApresentacaoTesteCalibracao : ModeloApresentacaoBase<IdentidadeTipoControlador>
{
    private readonly List<float> _pesosColetados = new();
    private ConfiguracaoControlador _configuracao = new();
    // Nothing is chosen until the lists are read.
    private int _produtoSelecionado = -1;
    private int _motorSelecionado = -1;
    private float? _pesoColetado;
    private float _progresso;
    private bool _testeInicializado;
    private bool _testeEmExecucao;

    public ModeloApresentacaoTesteCalibracao()
    {
        ComandoIniciarTesteFertilPeso = new RelayCommand(IniciarTeste);
        ComandoPararTesteFertilPeso = new RelayCommand(PararTeste);
        ComandoSalvarNovaCalibracao = new RelayCommand(SalvarNovaCalibracao);
        ComandoNovoTeste = new RelayCommand(NovoTeste);
        ComandoZerarTeste = new RelayCommand(ZerarTeste);
        ComandoVoltar = new RelayCommand(VoltarTela);
    }

    public List<string> Produtos { get; private set; } = new();

    /// <summary>
    /// The motors' numbers, from 1.
    /// </summary>
    public List<int> Motores { get; private set; } = new();

    /// <summary>
    /// Index of the chosen product.
    /// </summary>
    public int ProdutoSelecionado
    {
        get => _produtoSelecionado;
        set { if (SetProperty(ref _produtoSelecionado, value)) AtualizarCalibracao(); }
    }

    /// <summary>
    /// Index of the chosen motor.
    /// </summary>
    public int MotorSelecionado
    {
        get => _motorSelecionado;
        set { if (SetProperty(ref _motorSelecionado, value)) AtualizarCalibracao(); }
    }

    /// <summary>
    /// Kilograms one turn delivers, as stored for the chosen product and motor.
    /// </summary>
    public float CalibracaoAtual => _configuracao.Calibracao(ProdutoSelecionado, MotorSelecionado);

    /// <summary>
    /// The weight one run should deliver with the current calibration.
    /// </summary>
    public float PesoTeorico => CalibracaoAtual * GirosNoTeste;

    /// <summary>
    /// The weight the operator collected in this run; empty until typed.
    /// </summary>
    public float? PesoColetado
    {
        get => _pesoColetado;
        set => SetProperty(ref _pesoColetado, value);
    }

    public int QuantidadeDeTestes => _pesosColetados.Count;

    public float MediaColetada => _pesosColetados.Count > 0 ? _pesosColetados.Average() : 0f;

    /// <summary>
    /// The average collected weight over the turns of one run, in kg per turn.
    /// </summary>
    public float NovaCalibracao => _pesosColetados.Count > 0 ? MediaColetada / GirosNoTeste : 0f;

    public int GirosNoTeste => _configuracao.GirosNoTesteDoMotor;

    /// <summary>
    /// Turns made in this run.
    /// </summary>
    public float Progresso
    {
        get => _progresso;
        private set => SetProperty(ref _progresso, value);
    }

    /// <summary>
    /// True while the start popup is open.
    /// </summary>
    public bool TesteInicializado
    {
        get => _testeInicializado;
        set { if (SetProperty(ref _testeInicializado, value)) AtualizarEstado(); }
    }

    /// <summary>
    /// True while the motor turns for a run.
    /// </summary>
    public bool TesteEmExecucao
    {
        get => _testeEmExecucao;
        private set { if (SetProperty(ref _testeEmExecucao, value)) AtualizarEstado(); }
    }

    public bool PodeOperar => !TesteInicializado && !TesteEmExecucao;

    public bool PodeSalvar => PodeOperar && _pesosColetados.Count > 0;

    public ICommand ComandoIniciarTesteFertilPeso { get; }

    public ICommand ComandoPararTesteFertilPeso { get; }

    public ICommand ComandoSalvarNovaCalibracao { get; }

    public ICommand ComandoNovoTeste { get; }

    public ICommand ComandoZerarTeste { get; }

    public ICommand ComandoVoltar { get; }

    protected override void Carregar()
    {
        _configuracao = Controlador.LerConfiguracao(Parametro);
        Produtos = _configuracao.Produtos.Select(produto => produto.Nome).ToList();
        Motores = Enumerable.Range(1, _configuracao.Motores.Count).ToList();
        // The lists go first, so the selectors have their items when the selection comes.
        OnPropertyChanged(nameof(Produtos));
        OnPropertyChanged(nameof(Motores));
        ProdutoSelecionado = 0;
        MotorSelecionado = 0;
        OnPropertyChanged(string.Empty);
    }

    private void IniciarTeste()
    {
        Progresso = 0f;
        TesteEmExecucao = true;
        Controlador.LeiturasAtualizadas += AtualizarLeituras;
        Controlador.AcionarMotorPorRotacao(Parametro, MotorSelecionado, _configuracao.RpmNoTesteDoMotor, GirosNoTeste);
    }

    private void AtualizarLeituras(object? sender, EventArgs e)
    {
        var motor = Controlador.LerMotor(Parametro, MotorSelecionado);
        Progresso = motor.Voltas;
        if (!motor.Ligado)
        {
            EncerrarTeste();
        }
    }

    private void PararTeste()
    {
        Controlador.PararMotor(Parametro, MotorSelecionado);
        EncerrarTeste();
    }

    private void EncerrarTeste()
    {
        Controlador.LeiturasAtualizadas -= AtualizarLeituras;
        TesteEmExecucao = false;
    }

    /// <summary>
    /// Records the collected weight, if one was typed, and readies the next run.
    /// </summary>
    private void NovoTeste()
    {
        if (PesoColetado is { } peso)
        {
            _pesosColetados.Add(peso);
        }
        PesoColetado = null;
        Progresso = 0f;
        AtualizarTestes();
    }

    private void ZerarTeste()
    {
        _pesosColetados.Clear();
        AtualizarTestes();
    }

    private void SalvarNovaCalibracao()
    {
        var configuracao = Controlador.LerConfiguracao(Parametro);
        configuracao.Produtos[ProdutoSelecionado].CalibracaoPorMotor[MotorSelecionado] = NovaCalibracao;
        Controlador.GravarConfiguracao(Parametro, configuracao);
        _configuracao = configuracao;
        AtualizarCalibracao();
    }

    private void AtualizarCalibracao()
    {
        OnPropertyChanged(nameof(CalibracaoAtual));
        OnPropertyChanged(nameof(PesoTeorico));
    }

    private void AtualizarTestes()
    {
        OnPropertyChanged(nameof(QuantidadeDeTestes));
        OnPropertyChanged(nameof(MediaColetada));
        OnPropertyChanged(nameof(NovaCalibracao));
        OnPropertyChanged(nameof(PodeSalvar));
    }

    private void AtualizarEstado()
    {
        OnPropertyChanged(nameof(PodeOperar));
        OnPropertyChanged(nameof(PodeSalvar));
    }
}
