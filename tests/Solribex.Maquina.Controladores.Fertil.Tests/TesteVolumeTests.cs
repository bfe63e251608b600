/*
 * Works the volume test screen. The motor only starts once a weight is typed and Testar is
 * answered. It then turns until the turns needed for that weight are done or Parar is pressed.
 * Reaching the target stops the motor and opens the finished popup, while stopping early opens no
 * popup and enables Iniciar again.
 */
using System.Linq;
using Avalonia.Controls;
using Avalonia.Headless.XUnit;
using Avalonia.VisualTree;
using Solribex.Apresentacao.Avalonia.Buttons;
using Solribex.Apresentacao.Avalonia.Inputs;
using Solribex.Apresentacao.Avalonia.Inputs.TextBoxTypes.NumericNullTextBoxes;
using Solribex.Apresentacao.Avalonia.PopUp.DialogHostComp;
using Solribex.Maquina.Controladores.Apresentacao.Fertil.Configuracao.ModuloGeral;
using Solribex.Maquina.Mensagens.ModuloControlador.TiposControlador.Dados;
using Xunit;

namespace Solribex.Maquina.Controladores.Fertil.Tests;

public class TesteVolumeTests
{
    [AvaloniaFact]
    public void GiraOMotorAteOPesoDesejadoOuAteParar()
    {
        var tela = Tela.Abrir<ApresentacaoTesteVolume>();
        // Reads a motor of controller 1 by index each time it is called.
        var motor = (int indice) => tela.Controlador.LerMotor(new IdentidadeTipoControlador(1), indice);
        var iniciar = tela.Achar<VButton>("IniciarButton");
        void Iniciar(string resposta)
        {
            tela.Clicar(iniciar);
            tela.Clicar(tela.Achar<VButton>(b => b.VText == "Estou ciente"));
            tela.Clicar(tela.Achar<VButton>(b => b.VText == resposta));
            // One simulated second passes after the answer, so the start or the refusal has taken
            // effect before the assertions.
            tela.Avancar(1);
        }

        Iniciar("Testar");
        // With no weight typed yet, Testar leaves motor 0 off.
        Assert.False(motor(0).Ligado);

        // Both combos are found by their current selection, the product first and then the motor.
        tela.Achar<VComboBox>(c => Equals(c.SelectedItem, "Produto 1")).SelectedIndex = 1;
        tela.Achar<VComboBox>(c => Equals(c.SelectedItem, "Motor 1")).SelectedIndex = 1;
        tela.Digitar(tela.Achar<FloatNumericNullTextBox>(_ => true), "9");
        var textos = tela.Janela.GetVisualDescendants().OfType<TextBlock>().Select(t => t.Text).ToList();
        // Product 2's calibration of 0.45 per turn is shown, so a weight of 9 needs 9 / 0.45 = 20
        // turns.
        Assert.Contains(0.45f.ToString("F2"), textos);
        Assert.Contains("40", textos);

        Iniciar("Cancelar");
        Assert.False(motor(1).Ligado);

        Iniciar("Testar");
        Assert.True(motor(1).Ligado);
        Assert.False(iniciar.IsEffectivelyEnabled);
        tela.Avancar(45);
        Assert.False(motor(1).Ligado);
        // After 45 s the motor has stopped at exactly the 20 turns that 9 / 0.45 gives.
        Assert.Equal(20f, motor(1).Voltas);
        var finalizado = tela.Achar<DialogHost>("FinalizadoPopUp");
        Assert.True(finalizado.IsDialogOpen);
        tela.Clicar(tela.Achar<VButton>(b => b.VText == "Fechar"));
        Assert.False(finalizado.IsDialogOpen);

        Iniciar("Testar");
        tela.Clicar(tela.Achar<VButton>("PararButton"));
        tela.Avancar(1);
        Assert.False(motor(1).Ligado);
        // A manual stop does not open the finished popup.
        Assert.False(finalizado.IsDialogOpen);
        Assert.True(iniciar.IsEffectivelyEnabled);
    }
}
