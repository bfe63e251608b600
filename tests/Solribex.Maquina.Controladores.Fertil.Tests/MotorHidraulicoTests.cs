/*
 * Drives the hydraulic motor settings screen through keyboard and mouse input. It shows that edits
 * are kept per motor while switching between motors, that Salvar writes every motor at once, and
 * that leaving with Voltar drops pending edits. Values are checked both in the text boxes and in
 * the simulated device's configuration, and reopening over the same settings file shows they were
 * written rather than only held in memory.
 */
using Avalonia.Controls;
using Avalonia.Headless;
using Avalonia.Headless.XUnit;
using Avalonia.Input;
using Avalonia.Threading;
using Solribex.Apresentacao.Avalonia.Buttons;
using Solribex.Apresentacao.Avalonia.PopUp.DialogHostComp;
using Solribex.Maquina.Controladores.Apresentacao.Fertil.Configuracao.ModuloConfiguracaoControladorFertil;
using Xunit;

namespace Solribex.Maquina.Controladores.Fertil.Tests;

public class MotorHidraulicoTests
{
    [AvaloniaFact]
    public void EditaMotorAMotorESalvaTodos()
    {
        var tela = Tela.Abrir<ApresentacaoConfiguracaoFertilMotorHidraulico>();
        // Opens the list and moves to the motor with the arrow keys, as on the machine's keypad.
        void EscolherMotor(int numero)
        {
            tela.Clicar(tela.Achar<ComboBox>(_ => true));
            // Only two motors can be reached this way: Down moves from the first entry to the
            // second and Up moves back, so this relies on the list currently showing the other
            // motor.
            var tecla = numero == 2 ? (Key.Down, PhysicalKey.ArrowDown) : (Key.Up, PhysicalKey.ArrowUp);
            tela.Janela.KeyPress(tecla.Item1, RawInputModifiers.None, tecla.Item2, null);
            tela.Janela.KeyPress(Key.Enter, RawInputModifiers.None, PhysicalKey.Enter, null);
            // Running the queued UI jobs lets the selection change reload the boxes before the
            // next assertion reads them.
            Dispatcher.UIThread.RunJobs();
        }

        // A fresh settings file starts motor 1 at 20 pulses per turn, and motor 2 shows the same
        // value after the switch below.
        Assert.Equal("20", tela.Caixa("Pulsos por volta").TextoDigitado());
        tela.Digitar(tela.Caixa("Pulsos por volta"), "36");
        tela.Digitar(tela.Caixa("Potência inicial (%)"), "0");
        tela.Digitar(tela.Caixa("Derivativa"), "3");

        EscolherMotor(2);
        Assert.Equal("20", tela.Caixa("Pulsos por volta").TextoDigitado());
        tela.Digitar(tela.Caixa("Proporcional"), "4");
        EscolherMotor(1);
        // Motor 1's typed values survive the switch to motor 2 and back, so edits are held per
        // motor before any save.
        Assert.Equal("36", tela.Caixa("Pulsos por volta").TextoDigitado());
        Assert.Equal("3", tela.Caixa("Derivativa").TextoDigitado());

        tela.Clicar(tela.Achar<VButton>(b => b.VText == "Salvar"));
        Assert.True(tela.Achar<DialogHost>("PopUpSalvarCompleta").IsDialogOpen);
        tela.Clicar(tela.Achar<VButton>(b => b.VText == "Fechar"));
        Assert.True(tela.Fechada);

        // Proportional 1.2 on motor 1 and initial power 15 on motor 2 were never typed, so
        // untouched fields keep their stored values.
        var motores = tela.Controlador.LerConfiguracao(tela.Controlador.Controladores[0]).Motores;
        Assert.Equal((36f, 0f, 1.2f, 3f), (motores[0].PulsosPorVolta, motores[0].PotenciaInicial,
            motores[0].Proporcional, motores[0].Derivativa));
        Assert.Equal((20f, 15f, 4f), (motores[1].PulsosPorVolta, motores[1].PotenciaInicial, motores[1].Proporcional));
        tela = tela.Reabrir<ApresentacaoConfiguracaoFertilMotorHidraulico>();
        Assert.Equal("36", tela.Caixa("Pulsos por volta").TextoDigitado());
        Assert.Equal("0", tela.Caixa("Potência inicial (%)").TextoDigitado());
        EscolherMotor(2);
        Assert.Equal("4", tela.Caixa("Proporcional").TextoDigitado());

        tela.Digitar(tela.Caixa("Integral"), "5");
        tela.Clicar(tela.Achar<VButton>(b => b.VText == "Voltar"));
        Assert.True(tela.Fechada);
        // Integral reads 0.4 rather than the 5 typed, since Voltar closed the screen without
        // writing that edit.
        Assert.Equal(0.4f, tela.Controlador.LerConfiguracao(tela.Controlador.Controladores[0]).Motores[1].Integral);
    }
}
