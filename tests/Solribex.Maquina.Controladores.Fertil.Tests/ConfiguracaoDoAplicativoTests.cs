using System.Linq;
using Avalonia.Controls;
using Avalonia.Headless.XUnit;
using Solribex.Apresentacao.Avalonia.Buttons;
using Solribex.Apresentacao.Avalonia.Inputs.TextBoxTypes;
using Solribex.Apresentacao.Avalonia.PopUp.DialogHostComp;
using Solribex.Maquina.Controladores.Apresentacao.Fertil.Configuracao.ModuloGeral;
using Xunit;

namespace Solribex.Maquina.Controladores.Fertil.Tests;

public class ConfiguracaoDoAplicativoTests
{
    [AvaloniaFact]
    public void MostraOsControladoresESalvaOsParametrosEmTodos()
    {
        var tela = Tela.Abrir<ApresentacaoConfiguracaoDoAplicativo>();
        Assert.NotNull(tela.Achar<TextBlock>(t => t.Text == "Misto"));
        Assert.NotNull(tela.Achar<TextBlock>(t => t.Text == "3"));
        Assert.NotNull(tela.Achar<TextBlock>(t => t.Text == 13.5f.ToString("F2")));
        var salvar = tela.Achar<VButton>("saveButton");
        tela.Digitar(tela.Achar<TextBoxProperties>("TextBoxGirosNoTesteDoMotor"), "0");
        Assert.False(salvar.IsEffectivelyEnabled);
        tela.Digitar(tela.Achar<TextBoxProperties>("TextBoxGirosNoTesteDoMotor"), "25");
        tela.Digitar(tela.Achar<TextBoxProperties>("TextBoxRpmNoTesteDoMotor"), "42");
        tela.Digitar(tela.Achar<TextBoxProperties>("TextBoxVelocidadeTeorica"), "11");

        tela.Clicar(salvar);
        Assert.True(tela.Achar<DialogHost>("salvarPopUp").IsDialogOpen);
        tela.Clicar(tela.Achar<VButton>(b => b.VText == "Fechar"));
        Assert.True(tela.Fechada);
        Assert.All(tela.Controlador.Controladores.Select(tela.Controlador.LerConfiguracao),
            c => Assert.Equal((25, 42f, 11f), (c.GirosNoTesteDoMotor, c.RpmNoTesteDoMotor, c.VelocidadeTeorica)));

        var reaberta = tela.Reabrir<ApresentacaoConfiguracaoDoAplicativo>();
        Assert.Equal("25", reaberta.Achar<TextBoxProperties>("TextBoxGirosNoTesteDoMotor").TextoDigitado());
        Assert.Equal("42", reaberta.Achar<TextBoxProperties>("TextBoxRpmNoTesteDoMotor").TextoDigitado());
        Assert.Equal("11", reaberta.Achar<TextBoxProperties>("TextBoxVelocidadeTeorica").TextoDigitado());
        reaberta.Digitar(reaberta.Achar<TextBoxProperties>("TextBoxGirosNoTesteDoMotor"), "77");
        reaberta.Clicar(reaberta.Achar<VButton>(b => b.VText == "Voltar"));
        Assert.True(reaberta.Fechada);
        Assert.Equal(
            25, reaberta.Controlador.LerConfiguracao(reaberta.Controlador.Controladores[1]).GirosNoTesteDoMotor);
    }
}
