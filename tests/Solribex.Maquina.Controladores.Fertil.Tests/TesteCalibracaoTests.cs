/*
 * Exercises the calibration-by-weight screen over a simulated device. Iniciar sets the chosen
 * motor turning after a hazard popup and a start question. Each collected weight is then
 * registered with Novo, the screen shows the count and the mean, and Salvar stores the mean
 * divided by 20 as the calibration of the chosen product and motor. The second test covers
 * refusing the start, stopping early, an empty weight that is not counted, and Zerar clearing the
 * registered weights.
 */
using System.Linq;
using Avalonia.Controls;
using Avalonia.Headless.XUnit;
using Avalonia.VisualTree;
using Solribex.Apresentacao.Avalonia.Buttons;
using Solribex.Apresentacao.Avalonia.Inputs;
using Solribex.Apresentacao.Avalonia.Inputs.TextBoxTypes;
using Solribex.Apresentacao.Avalonia.PopUp.DialogHostComp;
using Solribex.Apresentacao.Avalonia.ProgressBars;
using Solribex.Maquina.Controladores.Apresentacao.Fertil.Configuracao.ModuloGeral;
using Solribex.Maquina.Controladores.ModeloAplicacao;
using Solribex.Maquina.Mensagens.ModuloControlador.TiposControlador.Dados;
using Xunit;

namespace Solribex.Maquina.Controladores.Fertil.Tests;

public class TesteCalibracaoTests
{
    private static readonly IdentidadeTipoControlador Controlador1 = new(1);

    private static void Iniciar(Tela tela, string resposta)
    {
        tela.Clicar(tela.Achar<VButton>("IniciarButton"));
        tela.Responder("PerigoPopUp", "Estou ciente");
        // The start button must already be disabled while the start question is still open.
        Assert.False(tela.Achar<VButton>("IniciarButton").IsEffectivelyEnabled);
        tela.Responder("IniciarTestePopup", resposta);
    }

    private static void Registrar(Tela tela, string peso)
    {
        // The weight is typed, Novo pressed and confirmed, and the count only moves when the
        // weight is not empty.
        tela.Digitar(tela.Achar<TextBoxProperties>("TextBoxPesoColetado"), peso);
        tela.Clicar(tela.Achar<VButton>("NovoButton"));
        tela.Responder("NovoTeste", "Sim");
    }

    private static string Texto(Tela tela, string nome) => tela.Achar<TextBlock>(nome).Text!;

    [AvaloniaFact]
    public void CalibraPorPesoESalvaAMediaPorVoltaDoProdutoEMotorEscolhidos()
    {
        var tela = Tela.Abrir<ApresentacaoTesteCalibracao>();
        tela.Achar<VComboBox>("ComboProduto").SelectedIndex = 1;
        tela.Achar<VComboBox>("ComboMotor").SelectedIndex = 1;
        Assert.Equal(0.45f.ToString("F3"), Texto(tela, "CalibracaoAtual"));

        Iniciar(tela, "Calibrar");
        // Index 1 is the second motor chosen in the combo, and it is commanded at 30 RPM.
        Assert.Equal(30f, tela.Controlador.LerMotor(Controlador1, 1).RotacaoComandada);
        tela.Avancar(20);
        var barra = tela.Achar<VProgressBar>("ProgressBar");
        // 20 turns at 30 RPM take 40 s, so after 20 s the bar is partway, and the range from 1 to
        // 19 also leaves room for the ramp-up.
        Assert.InRange(barra.Value, 1d, 19d);
        tela.Avancar(30);
        Assert.False(tela.Controlador.LerMotor(Controlador1, 1).Ligado);
        // After 50 s in total the run has ended, with the motor off and the bar at its full 20.
        Assert.Equal(20d, barra.Value);

        // Standby is cleared first, so the assertion after the first Novo shows that registering a
        // weight sets it.
        GatewayProcesso.Instancia.Standby = false;
        Registrar(tela, "9");
        Assert.True(GatewayProcesso.Instancia.Standby);
        Registrar(tela, "10");
        Assert.Equal("2", Texto(tela, "QuantidadeDeTestes"));
        // The mean of 9 and 10 is 9.5, shown with two decimals.
        Assert.Equal(9.5f.ToString("F2"), Texto(tela, "MediaColetada"));
        tela.Clicar(tela.Achar<VButton>("SalvarButton"));
        tela.Responder("SalvarTeste", "Salvar");
        // Only the second motor's entry changes, to 9.5 / 20 = 0.475, while the first keeps 0.45.
        Assert.Equal(
            new[] { 0.45f, 9.5f / 20 }, tela.Controlador.LerConfiguracao(Controlador1).Produtos[1].CalibracaoPorMotor);

        var reaberta = tela.Reabrir<ApresentacaoTesteCalibracao>();
        reaberta.Achar<VComboBox>("ComboProduto").SelectedIndex = 1;
        reaberta.Achar<VComboBox>("ComboMotor").SelectedIndex = 1;
        // Reopening over the same file shows 0.475, so the value was saved and not only held in
        // memory.
        Assert.Equal(0.475f.ToString("F3"), Texto(reaberta, "CalibracaoAtual"));
    }

    [AvaloniaFact]
    public void NaoNaoIniciaPararParaPesoVazioNaoContaEZerarApaga()
    {
        var tela = Tela.Abrir<ApresentacaoTesteCalibracao>();
        Iniciar(tela, "Não");
        tela.Avancar(1);
        // Answering Não leaves motor 0 off even a second later.
        Assert.False(tela.Controlador.LerMotor(Controlador1, 0).Ligado);

        Iniciar(tela, "Calibrar");
        tela.Avancar(3);
        tela.Clicar(tela.Achar<VButton>("PararButton"));
        var motor = tela.Controlador.LerMotor(Controlador1, 0);
        Assert.False(motor.Ligado);
        // Stopped after about 3 s, the motor has turned some, but fewer than the full 20 turns.
        Assert.InRange(motor.Voltas, 0.1f, 19f);

        Registrar(tela, "");
        Assert.Equal("0", Texto(tela, "QuantidadeDeTestes"));
        Registrar(tela, "4");
        Assert.Equal("1", Texto(tela, "QuantidadeDeTestes"));
        tela.Clicar(tela.Achar<VButton>("ZerarButton"));
        tela.Responder("ZerarTeste", "Sim");
        Assert.Equal("0", Texto(tela, "QuantidadeDeTestes"));
    }
}
