using Avalonia.Headless.XUnit;
using Solribex.Apresentacao.Avalonia.Buttons;
using Solribex.Apresentacao.Avalonia.Inputs.TextBoxTypes;
using Solribex.Apresentacao.Avalonia.PopUp.DialogHostComp;
using Solribex.Maquina.Controladores.Apresentacao.Fertil.Configuracao;
using Xunit;

namespace Solribex.Maquina.Controladores.Fertil.Tests;

public class ConfiguracaoControladorTests
{
    [AvaloniaFact]
    public void SalvaOsParametrosDoTesteQueReaparecemAoReabrir()
    {
        var tela = Tela.Abrir<ApresentacaoConfiguracaoControlaodor>();
        var salvar = tela.Achar<VButton>("saveButton");
        tela.Digitar(tela.Achar<TextBoxProperties>("TextBoxGirosNoTesteDoMotor"), "25");
        tela.Digitar(tela.Achar<TextBoxProperties>("TextBoxRpmNoTesteDoMotor"), "0");
        Assert.False(salvar.IsEffectivelyEnabled);
        tela.Digitar(tela.Achar<TextBoxProperties>("TextBoxRpmNoTesteDoMotor"), "42");
        tela.Digitar(tela.Achar<TextBoxProperties>("TextBoxVelocidadeTeorica"), "11");

        tela.Clicar(salvar);
        var popUp = tela.Achar<DialogHost>("salvarPopUp");
        Assert.True(popUp.IsDialogOpen);
        tela.Clicar(tela.Achar<VButton>(b => b.VText == "Fechar"));
        Assert.False(popUp.IsDialogOpen);
        Assert.True(tela.Fechada);

        var reaberta = tela.Reabrir<ApresentacaoConfiguracaoControlaodor>();
        Assert.Equal("25", reaberta.Achar<TextBoxProperties>("TextBoxGirosNoTesteDoMotor").TextoDigitado());
        Assert.Equal("42", reaberta.Achar<TextBoxProperties>("TextBoxRpmNoTesteDoMotor").TextoDigitado());
        Assert.Equal("11", reaberta.Achar<TextBoxProperties>("TextBoxVelocidadeTeorica").TextoDigitado());
    }

    [AvaloniaFact]
    public void VoltarSaiSemSalvar()
    {
        var tela = Tela.Abrir<ApresentacaoConfiguracaoControlaodor>();
        tela.Digitar(tela.Achar<TextBoxProperties>("TextBoxGirosNoTesteDoMotor"), "77");
        tela.Clicar(tela.Achar<VButton>(b => b.VText == "Voltar"));
        Assert.True(tela.Fechada);
        var reaberta = tela.Reabrir<ApresentacaoConfiguracaoControlaodor>();
        Assert.Equal("20", reaberta.Achar<TextBoxProperties>("TextBoxGirosNoTesteDoMotor").TextoDigitado());
    }
}
