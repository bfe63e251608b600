/*
 * Checks that the minimum RPM screen runs motor 0 at its initial power while it is open. The
 * target shown is that power's share of the maximum rotation, the reading ramps up to it, and
 * closing the window turns the motor off.
 */
using System.Globalization;
using Avalonia.Controls;
using Avalonia.Headless.XUnit;
using Solribex.Maquina.Controladores.Apresentacao.Fertil.Configuracao.ModuloGeral;
using Solribex.Maquina.Controladores.Simulado;
using Xunit;

namespace Solribex.Maquina.Controladores.Fertil.Tests;

public class TesteRpmMinimoTests
{
    [AvaloniaFact]
    public void OMotorGiraNaPotenciaInicialEnquantoATelaEstaAbertaEParaAoSair()
    {
        var tela = Tela.Abrir<ApresentacaoTesteRpmMinimo>();
        var controlador = tela.Controlador.Controladores[0];
        var potenciaInicial = tela.Controlador.LerConfiguracao(controlador).Motores[0].PotenciaInicial;
        // The target is the initial power's percentage of RotacaoMaxima, rounded to whole RPM: 15
        // % of 120, for instance, would show 18.
        var esperado = (potenciaInicial / 100f * ControladorFertilSimulado.RotacaoMaxima)
            .ToString("F0", CultureInfo.InvariantCulture);
        var atual = tela.Achar<TextBlock>("TextVelocidadeLidaAtual");

        Assert.Equal(esperado, tela.Achar<TextBlock>("TextRPM").Text);
        tela.Avancar(0.3);
        // After 0.3 s the reading is still between 1 and one less than the target.
        Assert.InRange(int.Parse(atual.Text!), 1, int.Parse(esperado) - 1);
        tela.Avancar(3);
        Assert.Equal(esperado, atual.Text);

        tela.Janela.Close();
        Assert.False(tela.Controlador.LerMotor(controlador, 0).Ligado);
    }
}
