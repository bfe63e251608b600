/*
 * Checks how the start finds a screen from its class name. A known name maps to its type, while an
 * unknown name or no argument at all makes Main return 1 and list the available screens on
 * standard error.
 */
using System;
using System.IO;
using Solribex.Maquina.Controladores.Apresentacao.Fertil.Aplicativo;
using Solribex.Maquina.Controladores.Apresentacao.Fertil.Configuracao;
using Xunit;

namespace Solribex.Maquina.Controladores.Fertil.Tests;

public class ProgramTests
{
    [Fact]
    public void AchaATelaPeloNomeDaClasse()
    {
        Assert.Equal(
            typeof(ApresentacaoConfiguracaoControlaodor), Program.ProcurarTela("ApresentacaoConfiguracaoControlaodor"));
    }

    [Fact]
    public void NomeDesconhecidoListaAsTelasESaiComErro()
    {
        var erro = new StringWriter();
        var anterior = Console.Error;
        // Standard error is redirected so the listing can be inspected, and it is restored in
        // finally so a failed assertion does not leave later tests writing into this buffer.
        Console.SetError(erro);
        try
        {
            Assert.Equal(1, Program.Main(new[] { "TelaQueNaoExiste" }));
            Assert.Equal(1, Program.Main(Array.Empty<string>()));
        }
        finally
        {
            Console.SetError(anterior);
        }
        Assert.Contains("ApresentacaoConfiguracaoControlaodor", erro.ToString());
    }
}
