using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using CommunityToolkit.Mvvm.Input;
using Solribex.Maquina.Mensagens.ModuloControlador.TiposControlador.Dados;

namespace Solribex.Maquina.Controladores.ModeloAplicacao.Fertil;

/// <summary>
/// The controller's calibration table: for each product, the kilograms one turn of each motor
/// delivers, as the calibration test saves them.
/// </summary>
public class ModeloApresentacaoTabelaCalibracao : ModeloApresentacaoBase<IdentidadeTipoControlador>
{
    public ModeloApresentacaoTabelaCalibracao()
    {
        ComandoVoltar = new RelayCommand(VoltarTela);
    }

    /// <summary>
    /// The motors' numbers, from 1.
    /// </summary>
    public List<int> Motores { get; private set; } = new();

    public List<ConfiguracaoProduto> Produtos { get; private set; } = new();

    public ICommand ComandoVoltar { get; }

    protected override void Carregar()
    {
        var configuracao = Controlador.LerConfiguracao(Parametro);
        Motores = Enumerable.Range(1, configuracao.Motores.Count).ToList();
        Produtos = configuracao.Produtos;
        OnPropertyChanged(string.Empty);
    }
}
