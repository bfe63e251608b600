using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Input;
using CommunityToolkit.Mvvm.Input;
using Solribex.Maquina.Controladores.ModeloAplicacao.Fertil.Resources;
using Solribex.Maquina.Mensagens.ModuloControlador.TiposControlador.Dados;

namespace Solribex.Maquina.Controladores.ModeloAplicacao.Fertil;

/// <summary>
/// The volume test: the chosen motor turns at the test rotation until it has made the turns that
/// deliver the desired weight of the chosen product, by that product's calibration (kg per turn).
/// </summary>
public class ModeloApresentacaoTesteVolume : ModeloApresentacaoBase<IdentidadeTipoControlador>
{
    private ConfiguracaoControlador _configuracao = new();
    private string? _produtoSelecionado;
    private string? _motorSelecionado;
    private float? _pesoDesejado;
    private float _rpmAtual;
    private bool _testeEmExecucao;
    private double _progresso;
    private double _progressoMaximo = 1d;

    public ModeloApresentacaoTesteVolume()
    {
        VoltarCommand = new RelayCommand(VoltarTela);
        ComandoIniciarTesteFertilPeso = new RelayCommand(IniciarTeste);
        ComandoPararTesteFertilPeso = new RelayCommand(PararTeste);
    }

    public List<string> Produtos { get; private set; } = new();

    public string? ProdutoSelecionado
    {
        get => _produtoSelecionado;
        set { if (SetProperty(ref _produtoSelecionado, value)) AtualizarCalculo(); }
    }

    public List<string> Motores { get; private set; } = new();

    public string? MotorSelecionado
    {
        get => _motorSelecionado;
        set { if (SetProperty(ref _motorSelecionado, value)) AtualizarCalculo(); }
    }

    /// <summary>
    /// The rotation the motor turns at in the test (RPM), as the controller keeps it.
    /// </summary>
    public float RpmTeste => _configuracao.RpmNoTesteDoMotor;

    /// <summary>
    /// Seconds the test takes: the turns for the desired weight at the test rotation.
    /// </summary>
    public float TempoEstimado => Voltas is { } voltas && RpmTeste > 0f ? voltas / RpmTeste * 60f : 0f;

    public float RpmAtual { get => _rpmAtual; private set => SetProperty(ref _rpmAtual, value); }

    /// <summary>
    /// Kilograms one turn of the chosen motor delivers of the chosen product.
    /// </summary>
    public float CalibracaoAtual =>
        _configuracao.Calibracao(Produtos.IndexOf(_produtoSelecionado ?? string.Empty), IndiceMotor);

    public float? PesoDesejado
    {
        get => _pesoDesejado;
        set { if (SetProperty(ref _pesoDesejado, value)) OnPropertyChanged(nameof(TempoEstimado)); }
    }

    public bool TesteEmExecucao { get => _testeEmExecucao; private set => SetProperty(ref _testeEmExecucao, value); }

    /// <summary>
    /// Turns made in the test.
    /// </summary>
    public double Progresso { get => _progresso; private set => SetProperty(ref _progresso, value); }

    /// <summary>
    /// Turns the test makes.
    /// </summary>
    public double ProgressoMaximo { get => _progressoMaximo; private set => SetProperty(ref _progressoMaximo, value); }

    public ICommand VoltarCommand { get; }

    public ICommand ComandoIniciarTesteFertilPeso { get; }

    public ICommand ComandoPararTesteFertilPeso { get; }

    /// <summary>
    /// Set when a test starts; the screen clears it when the popup that asked for it closes.
    /// </summary>
    public bool TesteInicializado { get; set; }

    /// <summary>
    /// Opens the finished popup; the screen hands it over once loaded.
    /// </summary>
    public ICommand? ShowPopUpTesteFinalizado { get; set; }

    /// <summary>
    /// The turns that deliver the desired weight; null while there is none to deliver.
    /// </summary>
    private float? Voltas => CalibracaoAtual > 0f ? PesoDesejado / CalibracaoAtual : null;

    private int IndiceMotor => Motores.IndexOf(_motorSelecionado ?? string.Empty);

    protected override void Carregar()
    {
        _configuracao = Controlador.LerConfiguracao(Parametro);
        Produtos = _configuracao.Produtos.Select(produto => produto.Nome).ToList();
        Motores = Enumerable.Range(1, _configuracao.Motores.Count)
            .Select(numero => string.Format(CultureInfo.CurrentCulture, StringsFertil.MotorNumero, numero)).ToList();
        OnPropertyChanged(string.Empty);
        ProdutoSelecionado = Produtos.FirstOrDefault();
        MotorSelecionado = Motores.FirstOrDefault();
        Controlador.LeiturasAtualizadas += AtualizarLeituras;
    }

    private void AtualizarCalculo()
    {
        OnPropertyChanged(nameof(CalibracaoAtual));
        OnPropertyChanged(nameof(TempoEstimado));
    }

    private void IniciarTeste()
    {
        if (Voltas is not { } voltas || voltas <= 0f)
        {
            return;
        }
        Progresso = 0d;
        ProgressoMaximo = voltas;
        TesteInicializado = true;
        TesteEmExecucao = true;
        Controlador.AcionarMotorPorRotacao(Parametro, IndiceMotor, RpmTeste, voltas);
    }

    private void PararTeste()
    {
        TesteEmExecucao = false;
        Controlador.PararMotor(Parametro, IndiceMotor);
    }

    /// <summary>
    /// The present rotation of the chosen motor and, while testing, its turns; once the
    /// motor has stopped by itself the test is finished.
    /// </summary>
    private void AtualizarLeituras(object? sender, EventArgs e)
    {
        if (IndiceMotor < 0)
        {
            return;
        }
        var estado = Controlador.LerMotor(Parametro, IndiceMotor);
        RpmAtual = estado.Rotacao;
        if (!TesteEmExecucao)
        {
            return;
        }
        Progresso = estado.Voltas;
        if (!estado.Ligado)
        {
            TesteEmExecucao = false;
            ShowPopUpTesteFinalizado?.Execute(null);
        }
    }
}
