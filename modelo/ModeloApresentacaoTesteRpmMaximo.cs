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
/// The maximum-RPM test: the chosen motor runs at full command until stopped, the screen follows
/// its rotation and the highest one reached, which is saved for the chosen product and motor.
/// </summary>
public class ModeloApresentacaoTesteRpmMaximo : ModeloApresentacaoBase<IdentidadeTipoControlador>
{
    private List<ConfiguracaoProduto> _colecaoProdutos = new();
    private List<MotorTeste> _colecaoMotores = new();
    private ConfiguracaoProduto? _produtoSelecionado;
    private MotorTeste? _motorSelecionado;
    private float _rpm;
    private float _rpmSelecionado;
    private bool _isPoder;
    private bool _isManualOn;
    private bool _testeInicializado;

    public ModeloApresentacaoTesteRpmMaximo()
    {
        ComandoIniciarTesteFertilTestRpm = new RelayCommand(IniciarTesteRpm);
        ComandoPararTesteFertilTestRpm = new RelayCommand(PararTesteRpm);
        ComandoSalvar = new RelayCommand(Salvar);
        ClickVoltar = new RelayCommand(VoltarTela);
    }

    /// <summary>
    /// Raised when the motor starts turning in a test.
    /// </summary>
    public event EventHandler? EventoTesteInicializado;

    public List<ConfiguracaoProduto> ColecaoProdutos
    {
        get => _colecaoProdutos;
        private set => SetProperty(ref _colecaoProdutos, value);
    }

    public List<MotorTeste> ColecaoMotores
    {
        get => _colecaoMotores;
        private set => SetProperty(ref _colecaoMotores, value);
    }

    public ConfiguracaoProduto? ProdutoSelecionado
    {
        get => _produtoSelecionado;
        set => SetProperty(ref _produtoSelecionado, value);
    }

    public MotorTeste? MotorSelecionado { get => _motorSelecionado; set => SetProperty(ref _motorSelecionado, value); }

    /// <summary>
    /// The present rotation of the motor under test, in RPM.
    /// </summary>
    public float Rpm { get => _rpm; private set => SetProperty(ref _rpm, value); }

    /// <summary>
    /// The maximum rotation of the chosen product and motor, in RPM: the one saved, or
    /// from the start of a test on, the highest the motor reached.
    /// </summary>
    public float RpmSelecionado { get => _rpmSelecionado; private set => SetProperty(ref _rpmSelecionado, value); }

    /// <summary>
    /// True while the motor runs in a test.
    /// </summary>
    public bool IsPoder { get => _isPoder; set => SetProperty(ref _isPoder, value); }

    /// <summary>
    /// True from the start of a test until its result is saved.
    /// </summary>
    public bool IsManualOn { get => _isManualOn; private set => SetProperty(ref _isManualOn, value); }

    /// <summary>
    /// True while the popup that confirms the start of a test is open.
    /// </summary>
    public bool TesteInicializado { get => _testeInicializado; set => SetProperty(ref _testeInicializado, value); }

    public ICommand ComandoIniciarTesteFertilTestRpm { get; }

    public ICommand ComandoPararTesteFertilTestRpm { get; }

    public ICommand ComandoSalvar { get; }

    public ICommand ClickVoltar { get; }

    /// <summary>
    /// The screen reads the settings once its template is applied (CarregarConfiguracoes).
    /// </summary>
    protected override void Carregar()
    {
    }

    /// <summary>
    /// Puts the test at its start: with zerarLeituras the present rotation goes back to zero; with
    /// ouvirLeituras the model follows the controller's readings from then on.
    /// </summary>
    public void IniciarTeste(bool zerarLeituras, bool ouvirLeituras)
    {
        if (zerarLeituras)
        {
            Rpm = 0f;
        }
        if (ouvirLeituras)
        {
            Controlador.LeiturasAtualizadas += AtualizarLeituras;
        }
    }

    /// <summary>
    /// Reads the controller's products and motors, and chooses the first of each.
    /// </summary>
    public void CarregarConfiguracoes()
    {
        var configuracao = Controlador.LerConfiguracao(Parametro);
        ColecaoProdutos = configuracao.Produtos;
        ColecaoMotores = configuracao.Motores.Select((_, indice) => new MotorTeste(
            indice, string.Format(CultureInfo.CurrentCulture, StringsFertil.MotorNumero, indice + 1))).ToList();
        ProdutoSelecionado = ColecaoProdutos.FirstOrDefault();
        MotorSelecionado = ColecaoMotores.FirstOrDefault();
        UpdateRpmMaximoSelecionado();
    }

    /// <summary>
    /// Shows the maximum rotation saved for the chosen product and motor.
    /// </summary>
    public void UpdateRpmMaximoSelecionado()
    {
        RpmSelecionado = ProdutoSelecionado == null || MotorSelecionado == null
            ? 0f
            : ProdutoSelecionado.RpmMaximoPorMotor.ElementAtOrDefault(MotorSelecionado.Indice);
    }

    private void IniciarTesteRpm()
    {
        Rpm = 0f;
        RpmSelecionado = 0f;
        IsManualOn = true;
        IsPoder = true;
        Controlador.AcionarMotorPorPotencia(Parametro, MotorSelecionado!.Indice, 100f);
        EventoTesteInicializado?.Invoke(this, EventArgs.Empty);
    }

    private void PararTesteRpm()
    {
        Controlador.PararMotor(Parametro, MotorSelecionado!.Indice);
        IsPoder = false;
        Rpm = 0f;
    }

    private void AtualizarLeituras(object? sender, EventArgs e)
    {
        if (!IsPoder)
        {
            return;
        }
        Rpm = Controlador.LerMotor(Parametro, MotorSelecionado!.Indice).Rotacao;
        RpmSelecionado = Math.Max(RpmSelecionado, Rpm);
    }

    /// <summary>
    /// Writes the highest rotation reached for the chosen product and motor.
    /// </summary>
    private void Salvar()
    {
        var rpmMaximos = ProdutoSelecionado!.RpmMaximoPorMotor;
        while (rpmMaximos.Count <= MotorSelecionado!.Indice)
        {
            rpmMaximos.Add(0f);
        }
        rpmMaximos[MotorSelecionado.Indice] = RpmSelecionado;
        var configuracao = Controlador.LerConfiguracao(Parametro);
        configuracao.Produtos[ColecaoProdutos.IndexOf(ProdutoSelecionado)].RpmMaximoPorMotor = rpmMaximos;
        Controlador.GravarConfiguracao(Parametro, configuracao);
        IsManualOn = false;
    }
}

/// <summary>
/// A motor of the controller as the test lists it: its index and the name shown.
/// </summary>
public sealed record MotorTeste(int Indice, string Nome);
