/*
 * Drives the simulated speed screen and the work screen against one device. The first test shows
 * that the speed buttons and the section toggles reach the controller. The second switches
 * sections off and follows on to the work screen with the device still running. It then sets the
 * speed and a dose, and checks the commanded motor RPM, the rate shown, the tank level and the
 * state after the power is turned off.
 */
using System.Globalization;
using Avalonia.Controls;
using Avalonia.Headless.XUnit;
using Avalonia.Media;
using Solribex.Apresentacao.Avalonia.Buttons;
using Solribex.Maquina.Controladores.Apresentacao.Fertil.Configuracao.ModuloGeral;
using Solribex.Maquina.Mensagens.ModuloControlador.TiposControlador.Dados;
using Xunit;

namespace Solribex.Maquina.Controladores.Fertil.Tests;

public class VelocidadeSimuladaTests
{
    private static readonly IdentidadeTipoControlador Primeiro = new(1);

    [AvaloniaFact]
    public void MenosMaisESecoesVaoAoControlador()
    {
        var tela = Tela.Abrir<ApresentacaoVelocidadeSimulada>();
        var mais = tela.Achar<VButton>(b => b.VText == "+");
        var menos = tela.Achar<VButton>(b => b.VText == "-");
        tela.Clicar(menos);
        tela.Clicar(mais);
        tela.Clicar(mais);
        tela.Clicar(mais);
        // From 0, the first - stays at 0, three + reach 3 and the last - gives 2, whereas an
        // unclamped count would end at 1.
        tela.Clicar(menos);
        var secao = tela.Achar<VStatusButton>(b => b.VText == "2");
        tela.Clicar(secao);

        var comando = tela.Controlador.LerVelocidadeSimulada(Primeiro);
        Assert.Equal(2f, comando.Velocidade);
        // All six sections start on, and toggling button 2 clears only the second flag.
        Assert.Equal(new[] { true, false, true, true, true, true }, comando.Secoes);
        Assert.False(secao.VIsChecked);
        tela.Clicar(secao);
        Assert.True(tela.Controlador.LerVelocidadeSimulada(Primeiro).Secoes[1]);
        tela.Clicar(tela.Achar<VButton>(b => b.VText == "Voltar"));
        Assert.True(tela.Fechada);
    }

    [AvaloniaFact]
    public void TrabalhaNaDoseEscolhidaComAsSecoesLigadas()
    {
        var simular = Tela.Abrir<ApresentacaoVelocidadeSimulada>();
        foreach (var numero in new[] { "4", "5", "6" })
        {
            simular.Clicar(simular.Achar<VStatusButton>(b => b.VText == numero));
        }
        // Seguir keeps the same device instance, so the sections 4 to 6 switched off above still
        // apply on the work screen.
        var tela = simular.Seguir<ApresentacaoTrabalho>();
        var mais = tela.Achar<VButton>(b => b.VText == "+");
        for (var i = 0; i < 10; i++)
        {
            // Ten presses of + bring the speed to the 10 km/h used in the rate below.
            tela.Clicar(mais);
        }
        tela.Clicar(tela.Achar<GroupButton>("RbDoseTres"));
        tela.Clicar(tela.Achar<CustomButton>("ButtonPower"));

        // 200 kg/ha at 10 km/h over 4.5 m (3 of the 6 sections of 9 m) is 15 kg/min: at 0.3 kg a turn, 50 RPM.
        Assert.Equal(50f, tela.Controlador.LerMotor(Primeiro, 0).RotacaoComandada, 3);
        // Back is disabled while the product is being applied.
        Assert.False(tela.Achar<VButton>("ButtonBack").IsEffectivelyEnabled);
        tela.Avancar(3);
        var real = tela.Achar<TextBlock>(t => t.FontWeight == FontWeight.Bold && t.FontSize == 32);
        // The rate shown is parsed with the current culture and compared with 200 rounded to whole
        // units.
        Assert.Equal(200d, double.Parse(real.Text!, CultureInfo.CurrentCulture), 0);
        Assert.Equal(Color.FromUInt32(0xFF76FD9Eu), ((ISolidColorBrush)real.Foreground!).Color);
        var tanque = double.Parse(tela.Achar<TextBlock>("TextBlockProdutoTanque").Text!, CultureInfo.CurrentCulture);
        // At 15 kg/min, three seconds take at most 0.75 kg, so the tank reading drops only
        // slightly below its starting level.
        Assert.InRange(tanque, 499d, 499.8d);

        tela.Clicar(tela.Achar<CustomButton>("ButtonPower"));
        Assert.False(tela.Controlador.LerMotor(Primeiro, 0).Ligado);
        // Turning the power off stops motor 0 and switches the rate text to a different color.
        Assert.Equal(Color.FromUInt32(0xFFE20613u), ((ISolidColorBrush)real.Foreground!).Color);
        tela.Clicar(tela.Achar<VButton>("ButtonBack"));
        Assert.True(tela.Fechada);
    }
}
