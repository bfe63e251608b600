using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using CommunityToolkit.Mvvm.Input;
using Solribex.Maquina.Mensagens.ModuloControlador.TiposControlador.Dados;

namespace Solribex.Maquina.Controladores.ModeloAplicacao.Fertil;

/// <summary>
/// The positional (electric) motor's parameters of the section and product the operator picks.
/// </summary>
public class ModeloApresentacaoConfiguracaoMotorPosicional : ModeloApresentacaoBase<IdentidadeTipoControlador>
{
    private int? _secaoSelecionada;
    private string? _produtoSelecionado;
    private ParametrosMotorPosicional _parametros = new();

    public ModeloApresentacaoConfiguracaoMotorPosicional()
    {
        ComandoSalvar = new RelayCommand(Salvar);
        ComandoVoltar = new RelayCommand(Sair);
    }

    /// <summary>
    /// The controller's sections, numbered from 1.
    /// </summary>
    public List<int> Secoes { get; private set; } = new();

    /// <summary>
    /// The names of the controller's products.
    /// </summary>
    public List<string> Produtos { get; private set; } = new();

    public int? SecaoSelecionada
    {
        get => _secaoSelecionada;
        set { if (SetProperty(ref _secaoSelecionada, value)) CarregarParametros(); }
    }

    public string? ProdutoSelecionado
    {
        get => _produtoSelecionado;
        set { if (SetProperty(ref _produtoSelecionado, value)) CarregarParametros(); }
    }

    /// <summary>
    /// The parameters of the section and product picked, as the controller keeps them.
    /// </summary>
    public ParametrosMotorPosicional Parametros
    {
        get => _parametros;
        private set
        {
            _parametros.PropertyChanged -= AoMudarParametro;
            SetProperty(ref _parametros, value);
            _parametros.PropertyChanged += AoMudarParametro;
            OnPropertyChanged(nameof(HabilitarSalvar));
        }
    }

    /// <summary>
    /// A section and a product are picked and every parameter has a value.
    /// </summary>
    public bool HabilitarSalvar =>
        SecaoSelecionada != null && ProdutoSelecionado != null
        && Parametros is
        {
            Proporcional: not null, IntegralR: not null, IntegralF: not null, DerivaR: not null,
            DerivaF: not null, PulsosVolta: not null, MinimoInicial: not null
        };

    /// <summary>
    /// The electronics do not answer: the screen warns the operator.
    /// </summary>
    public bool EletronicaDesconectada => !Controlador.Conectado;

    public ICommand ComandoSalvar { get; }

    public ICommand ComandoVoltar { get; }

    /// <summary>
    /// Opens the success popup; the screen hands it over once loaded.
    /// </summary>
    public ICommand? ShowPopupSalvar { get; set; }

    protected override void Carregar()
    {
        var configuracao = Controlador.LerConfiguracao(Parametro);
        Secoes = Enumerable.Range(1, configuracao.QuantidadeDeSecoes).ToList();
        Produtos = configuracao.Produtos.Select(produto => produto.Nome).ToList();
        OnPropertyChanged(nameof(Secoes));
        OnPropertyChanged(nameof(Produtos));
        Controlador.LeiturasAtualizadas += AoAtualizarLeituras;
    }

    private void AoAtualizarLeituras(object? sender, EventArgs e) =>
        OnPropertyChanged(nameof(EletronicaDesconectada));

    /// <summary>
    /// Stops following the electronics, then goes back.
    /// </summary>
    private void Sair()
    {
        Controlador.LeiturasAtualizadas -= AoAtualizarLeituras;
        VoltarTela();
    }

    private void CarregarParametros()
    {
        if (SecaoSelecionada is not { } secao || ProdutoSelecionado is not { } produto)
        {
            Parametros = new ParametrosMotorPosicional();
            return;
        }
        Parametros = Controlador.LerConfiguracao(Parametro).MotoresPosicionais
                         .FirstOrDefault(p => p.Secao == secao && p.Produto == produto)
                     ?? new ParametrosMotorPosicional { Secao = secao, Produto = produto };
    }

    private void AoMudarParametro(object? sender, PropertyChangedEventArgs e) =>
        OnPropertyChanged(nameof(HabilitarSalvar));

    private void Salvar()
    {
        var configuracao = Controlador.LerConfiguracao(Parametro);
        configuracao.MotoresPosicionais.RemoveAll(p => p.Secao == Parametros.Secao && p.Produto == Parametros.Produto);
        configuracao.MotoresPosicionais.Add(Parametros);
        Controlador.GravarConfiguracao(Parametro, configuracao);
        ShowPopupSalvar?.Execute(null);
    }
}
