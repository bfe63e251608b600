/*
 * Checks the calibration table against what the calibration test screen saves. The table lists one
 * row per product with its calibration for each motor. After one weighing is saved on the test
 * screen, reopening the table shows a new value only for product 1, motor 1.
 */
using System.Linq;
using Avalonia.Controls;
using Avalonia.Headless.XUnit;
using Avalonia.VisualTree;
using Solribex.Apresentacao.Avalonia.Buttons;
using Solribex.Apresentacao.Avalonia.Inputs.TextBoxTypes;
using Solribex.Maquina.Controladores.Apresentacao.Fertil.Configuracao.ModuloGeral;
using Xunit;

namespace Solribex.Maquina.Controladores.Fertil.Tests;

public class TabelaCalibracaoTests
{
    /// <summary>
    /// Rows are the Border elements that wrap a StackPanel, and each row's texts are joined with
    /// spaces: the product name followed by one number per motor.
    /// </summary>
    private static string[] Linhas(Tela tela) =>
        tela.Achar<ItemsControl>("Tabela").GetVisualDescendants().OfType<Border>()
            .Where(linha => linha.Child is StackPanel)
            .Select(linha => string.Join(" ", linha.GetVisualDescendants().OfType<TextBlock>().Select(t => t.Text)))
            .ToArray();

    [AvaloniaFact]
    public void MostraACalibracaoDeCadaProdutoEMotorComoOTesteASalva()
    {
        var tabela = Tela.Abrir<ApresentacaoTabelaCalibracao>();
        // The expected numbers use three decimals in the current culture.
        Assert.Equal(new[] { $"Produto 1 {0.3f:F3} {0.3f:F3}", $"Produto 2 {0.45f:F3} {0.45f:F3}" }, Linhas(tabela));

        var teste = tabela.Reabrir<ApresentacaoTesteCalibracao>();
        teste.Digitar(teste.Achar<TextBoxProperties>("TextBoxPesoColetado"), "5");
        teste.Clicar(teste.Achar<VButton>("NovoButton"));
        teste.Responder("NovoTeste", "Sim");
        teste.Clicar(teste.Achar<VButton>("SalvarButton"));
        teste.Responder("SalvarTeste", "Salvar");

        var reaberta = teste.Reabrir<ApresentacaoTabelaCalibracao>();
        // 0.25 is the 5 typed divided by 20, the same rule as 9.5 / 20 in the calibration test,
        // and the second motor stays at 0.3.
        Assert.Equal($"Produto 1 {0.25f:F3} {0.3f:F3}", Linhas(reaberta)[0]);
        reaberta.Clicar(reaberta.Achar<VButton>(b => b.VText == "Voltar"));
        Assert.True(reaberta.Fechada);
    }
}
