/*
 * Two factory methods each build a new, identical TextBlock with 28-point opaque white text whose
 * content shows the data context itself. The service provider argument is not read.
 */
using System;
using Avalonia.Controls;
using Avalonia.Data;
using Avalonia.Markup.Xaml;
using Avalonia.Media.Immutable;
using Solribex.Apresentacao.Avalonia.Extensoes;
using Solribex.Apresentacao.Avalonia.Preview;
using Solribex.Maquina.Controladores.ModeloAplicacao.Fertil;
using Solribex.Maquina.Mensagens.ModuloControlador.TiposControlador.Dados;

namespace Solribex.Maquina.Controladores.Apresentacao.Fertil.Configuracao.ModuloGeral;

public partial class ApresentacaoTesteRpmMaximo : UserControl<ModeloApresentacaoTesteRpmMaximo, IdentidadeTipoControlador, Void>
{
    private static object CriarTextoPrimeiroModelo(IServiceProvider provedor)
    {
        var texto = new TextBlock
        {
            FontSize = 28d,
            Foreground = new ImmutableSolidColorBrush(0xFFFFFFFF)
        };

        // A Binding with no path binds Text to the whole DataContext, so whatever object the block
        // receives is shown as its string form.
        texto.Bind(TextBlock.TextProperty, new Binding());

        return texto;
    }

    private static object CriarTextoSegundoModelo(IServiceProvider provedor)
    {
        var texto = new TextBlock
        {
            FontSize = 28d,
            Foreground = new ImmutableSolidColorBrush(0xFFFFFFFF)
        };

        texto.Bind(TextBlock.TextProperty, new Binding());

        return texto;
    }
}
