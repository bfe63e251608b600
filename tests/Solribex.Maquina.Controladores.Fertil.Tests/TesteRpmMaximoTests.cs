/*
 * Runs the maximum RPM test screen. After the hazard popup and a Sim, the chosen motor spins at
 * full power and the current reading climbs to 120, with only Parar enabled. Parar stops the motor
 * while 120 stays shown as the maximum. Saving through the screen's button and its popup stores
 * that maximum for the chosen product and motor, as reopening over the same file confirms.
 */
using System.Linq;
using Avalonia.Controls;
using Avalonia.Headless;
using Avalonia.Headless.XUnit;
using Avalonia.Input;
using Avalonia.VisualTree;
using Solribex.Apresentacao.Avalonia.Buttons;
using Solribex.Apresentacao.Avalonia.Inputs;
using Solribex.Apresentacao.Avalonia.ProgressBars;
using Solribex.Maquina.Controladores.Apresentacao.Fertil.Configuracao.ModuloGeral;
using Xunit;

namespace Solribex.Maquina.Controladores.Fertil.Tests;

public class TesteRpmMaximoTests
{
    [AvaloniaFact]
    public void GiraOMotorEmPotenciaTotalESalvaORpmMaximoDoProdutoEMotor()
    {
        var tela = Tela.Abrir<ApresentacaoTesteRpmMaximo>();
        EscolherOSegundo(tela);
        // The order Parar, Iniciar, Salvar, Voltar fixes the indexes used below and the
        // enabled-state pattern compared later.
        var botoes = new[] { "Parar", "Iniciar", "Salvar", "Voltar" }
            .Select(t => tela.Achar<VButton>(b => b.VText == t)).ToArray();
        // Re-reads the second motor of the first controller each time it is called.
        var motor = () => tela.Controlador.LerMotor(tela.Controlador.Controladores[0], 1);

        tela.Clicar(botoes[1]);
        tela.Clicar(tela.Achar<VButton>(b => b.VText == "Estou ciente"));
        tela.Clicar(tela.Achar<VButton>(b => b.VText == "Não"));
        // Answering Não leaves the motor off half a second later.
        tela.Avancar(0.5);
        Assert.False(motor().Ligado);

        tela.Clicar(botoes[1]);
        tela.Clicar(tela.Achar<VButton>(b => b.VText == "Estou ciente"));
        tela.Clicar(tela.Achar<VButton>(b => b.VText == "Sim"));
        tela.Avancar(0.3);
        Assert.True(motor().Ligado);
        // Shortly after the start, the reading is above 0 but below 120 while the motor ramps up.
        Assert.InRange(int.Parse(Rpms(tela)[0]), 1, 119);
        Assert.True(tela.Achar<VProgressBar>("ProgressBar").IsIndeterminate);
        Assert.Equal(new[] { true, false, false, false }, botoes.Select(b => b.IsEffectivelyEnabled));
        tela.Avancar(3);
        // After 3 more seconds, the current and the maximum reading both show 120.
        Assert.Equal(new[] { "120", "120" }, Rpms(tela));

        tela.Clicar(botoes[0]);
        Assert.False(motor().Ligado);
        Assert.False(tela.Achar<VProgressBar>("ProgressBar").IsIndeterminate);
        Assert.Equal(new[] { "0", "120" }, Rpms(tela));
        tela.Clicar(botoes[2]);
        // The popup's own Salvar has the same text as the screen's, so the screen button is
        // excluded in order to press the confirmation.
        tela.Clicar(tela.Achar<VButton>(b => b.VText == "Salvar" && b != botoes[2]));
        tela.Clicar(botoes[3]);
        Assert.True(tela.Fechada);

        var reaberta = tela.Reabrir<ApresentacaoTesteRpmMaximo>();
        // Reopened, the first product and motor are selected again and show 0, and only after
        // choosing the second does the saved 120 appear.
        Assert.Equal("0", Rpms(reaberta)[1]);
        EscolherOSegundo(reaberta);
        Assert.Equal("120", Rpms(reaberta)[1]);
    }

    /// <summary>
    /// Chooses the second product and the second motor, with the keyboard.
    /// </summary>
    private static void EscolherOSegundo(Tela tela)
    {
        // Each combo gets focus and one Down press, which moves it one entry forward from its
        // current selection.
        foreach (var combo in tela.Janela.GetVisualDescendants().OfType<VComboBox>())
        {
            combo.Focus();
            tela.Janela.KeyPress(Key.Down, RawInputModifiers.None, PhysicalKey.ArrowDown, null);
        }
    }

    /// <summary>
    /// The present RPM and the maximum one, as shown.
    /// </summary>
    private static string[] Rpms(Tela tela) =>
        tela.Janela.GetVisualDescendants().OfType<TextBlock>()
            .Where(t => t.FontSize == 88).Select(t => t.Text!).ToArray();
}
