using Avalonia.Headless.XUnit;
using Solribex.Apresentacao.Avalonia.Buttons;
using Solribex.Apresentacao.Avalonia.Inputs.TextBoxTypes;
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
        TextBoxProperties Caixa(string descricao) => tela.Achar<TextBoxProperties>(c => c.VDescriptionText == descricao);

        // The implement's arm lowered to half its length slopes 30 degrees more than the tractor.
        tela.Controlador.InclinacaoDoTrator = 2f;
        tela.Controlador.ProfundidadeDoImplemento = tela.Controlador.ComprimentoDoBraco / 2f;
        tela.Clicar(tela.Achar<VButton>("AnguloButton"));
        Assert.Equal("2", Caixa("Trator (°)").TextoDigitado());
        Assert.Equal("32", Caixa("Implemento (°)").TextoDigitado());
        tela.Digitar(Caixa("Distância (cm)"), "45");
        tela.Digitar(Caixa("Filtro"), "12");

        tela.Clicar(tela.Achar<VButton>("SaveButton"));
        var popUp = tela.Achar<DialogHost>("SalvarPopUp");
        Assert.True(popUp.IsDialogOpen);
        tela.Clicar(tela.Achar<VButton>(b => b.VText == "Fechar"));
        Assert.False(popUp.IsDialogOpen);

        tela = tela.Reabrir<ApresentacaoConfiguracaoSensorDeProfundidade>();
        Assert.Equal("45", Caixa("Distância (cm)").TextoDigitado());
        Assert.Equal("32", Caixa("Implemento (°)").TextoDigitado());
        Assert.Equal("12", Caixa("Filtro").TextoDigitado());
        tela.Digitar(Caixa("Filtro"), "300");
        tela.Digitar(Caixa("Altura (cm)"), "60");
        tela.Clicar(tela.Achar<VButton>("SaveButton"));
        var sensor = tela.Controlador.LerConfiguracao(tela.Controlador.Controladores[0]).SensorDeProfundidade;
        Assert.Equal(((byte)12, 60f), (sensor.Filtro, sensor.Altura));
        tela.Clicar(tela.Achar<VButton>(b => b.VText == "Fechar"));
        tela.Clicar(tela.Achar<VButton>("VoltarButton"));
        Assert.True(tela.Fechada);
    }
}
