using System.Linq;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Headless;
using Avalonia.Headless.XUnit;
using Avalonia.Input;
using Avalonia.Threading;
using Avalonia.VisualTree;
using Solribex.Apresentacao.Avalonia.Buttons;
using Solribex.Apresentacao.Avalonia.Inputs;
using Solribex.Apresentacao.Avalonia.Inputs.TextBoxTypes.NumericNullTextBoxes;
using Solribex.Apresentacao.Avalonia.PopUp.DialogHostComp;
using Solribex.Maquina.Controladores.Apresentacao.Fertil.Configuracao.ModuloConfiguracaoControladorFertil;
using Xunit;

namespace Solribex.Maquina.Controladores.Fertil.Tests;

public class ConfiguracaoMotorEletricoTests
{
    private static readonly string[] Valores = { "3", "1", "2", "4", "5", "24", "15" };

    [AvaloniaFact]
    public void SalvaOsParametrosDaSecaoEDoProdutoQueReaparecemSoParaEles()
    {
        var tela = Tela.Abrir<ApresentacaoConfiguracaoFertilMotorEletrico>();
        var aviso = tela.Achar<TextBlock>(t => t.Text == "Eletrônica Desconectada");
        Assert.False(aviso.IsEffectivelyVisible);
        tela.Controlador.Conectado = false;
        tela.Avancar(0.1);
        Assert.True(aviso.IsEffectivelyVisible);
        tela.Controlador.Conectado = true;
        tela.Avancar(0.1);
        var salvar = tela.Achar<VButton>(b => b.VText == "Salvar");
        Escolher(tela, 0, "3");
        Escolher(tela, 1, "Produto 2");
        var caixas = Caixas(tela);
        for (var i = 0; i < Valores.Length; i++)
        {
            Assert.False(salvar.IsEffectivelyEnabled);
            tela.Digitar(caixas[i], Valores[i]);
        }

        tela.Clicar(salvar);
        Assert.True(tela.Achar<DialogHost>("SalvarPopUp").IsDialogOpen);
        tela.Clicar(tela.Achar<VButton>(b => b.VText == "Fechar"));
        Assert.True(tela.Fechada);

        var reaberta = tela.Reabrir<ApresentacaoConfiguracaoFertilMotorEletrico>();
        Escolher(reaberta, 0, "3");
        Escolher(reaberta, 1, "Produto 2");
        Assert.Equal(Valores, Caixas(reaberta).Select(caixa => caixa.TextoDigitado()));
        Escolher(reaberta, 1, "Produto 1");
        Assert.All(Caixas(reaberta), caixa => Assert.Equal("", caixa.TextoDigitado()));

        Escolher(reaberta, 1, "Produto 2");
        reaberta.Digitar(Caixas(reaberta)[0], "9");
        reaberta.Clicar(reaberta.Achar<VButton>(b => b.VText == "Voltar"));
        Assert.True(reaberta.Fechada);
        var configuracao = reaberta.Controlador.LerConfiguracao(reaberta.Controlador.Controladores[0]);
        Assert.Equal(3f, configuracao.MotoresPosicionais.Single().Proporcional);
    }

    private static FloatNumericNullTextBox[] Caixas(Tela tela) =>
        tela.Janela.GetVisualDescendants().OfType<FloatNumericNullTextBox>().ToArray();

    /// <summary>
    /// Opens the combo box and clicks the item in its list.
    /// </summary>
    private static void Escolher(Tela tela, int indice, string item)
    {
        var combo = tela.Janela.GetVisualDescendants().OfType<VComboBox>().ElementAt(indice);
        tela.Clicar(combo);
        var opcao =
            combo.GetRealizedContainers().OfType<ComboBoxItem>().First(c => Equals(c.Content?.ToString(), item));
        var lista = TopLevel.GetTopLevel(opcao)!;
        var centro = opcao.TranslatePoint(new Point(opcao.Bounds.Width / 2, opcao.Bounds.Height / 2), lista)!.Value;
        lista.MouseDown(centro, MouseButton.Left);
        lista.MouseUp(centro, MouseButton.Left);
        Dispatcher.UIThread.RunJobs();
    }
}
