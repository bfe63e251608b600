/*
 * Works the depth sensor screen. Pressing the angle button copies the angles the device reports
 * into the tractor and implement boxes, and saving writes the typed values to the settings file.
 * After reopening, a filter of 300 is typed along with a new height, and the save keeps the height
 * but leaves the filter at its earlier 12.
 */
using Avalonia.Headless.XUnit;
using Solribex.Apresentacao.Avalonia.Buttons;
using Solribex.Apresentacao.Avalonia.PopUp.DialogHostComp;
using Solribex.Maquina.Controladores.Apresentacao.Fertil.Configuracao.ModuloConfiguracaoControladorFertil;
using Xunit;

namespace Solribex.Maquina.Controladores.Fertil.Tests;

public class SensorDeProfundidadeTests
{
    [AvaloniaFact]
    public void LeOsAngulosDoSensorESalvaMenosOFiltroForaDaFaixa()
    {
        var tela = Tela.Abrir<ApresentacaoConfiguracaoSensorDeProfundidade>();
        // The angles are read from the device before the click, so the boxes can be compared with
        // what it reported.
        var angulos = tela.Controlador.LerAngulosSensorDeProfundidade(tela.Controlador.Controladores[0]);
        tela.Clicar(tela.Achar<VButton>("AnguloButton"));
        Assert.Equal($"{angulos.AnguloTrator}", tela.Caixa("Trator (°)").TextoDigitado());
        Assert.Equal($"{angulos.AnguloImplemento}", tela.Caixa("Implemento (°)").TextoDigitado());
        tela.Digitar(tela.Caixa("Distância (cm)"), "45");
        tela.Digitar(tela.Caixa("Filtro"), "12");

        tela.Clicar(tela.Achar<VButton>("SaveButton"));
        var popUp = tela.Achar<DialogHost>("SalvarPopUp");
        Assert.True(popUp.IsDialogOpen);
        tela.Clicar(tela.Achar<VButton>(b => b.VText == "Fechar"));
        // Closing the confirmation only hides the popup, and the screen stays open for the
        // reopening below.
        Assert.False(popUp.IsDialogOpen);

        tela = tela.Reabrir<ApresentacaoConfiguracaoSensorDeProfundidade>();
        Assert.Equal("45", tela.Caixa("Distância (cm)").TextoDigitado());
        Assert.Equal($"{angulos.AnguloImplemento}", tela.Caixa("Implemento (°)").TextoDigitado());
        Assert.Equal("12", tela.Caixa("Filtro").TextoDigitado());
        // 300 lies outside the 0 to 255 range of the byte Filtro, and the saved value checked
        // below stays at 12.
        tela.Digitar(tela.Caixa("Filtro"), "300");
        tela.Digitar(tela.Caixa("Altura (cm)"), "60");
        tela.Clicar(tela.Achar<VButton>("SaveButton"));
        var sensor = tela.Controlador.LerConfiguracao(tela.Controlador.Controladores[0]).SensorDeProfundidade;
        // The cast makes the expected tuple's first element a byte, matching Filtro's type so the
        // two tuples compare equal.
        Assert.Equal(((byte)12, 60f), (sensor.Filtro, sensor.Altura));
        tela.Clicar(tela.Achar<VButton>(b => b.VText == "Fechar"));
        tela.Clicar(tela.Achar<VButton>("VoltarButton"));
        Assert.True(tela.Fechada);
    }
}
