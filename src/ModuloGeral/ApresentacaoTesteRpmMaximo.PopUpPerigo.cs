/*
 * Builds the content of the danger dialog for the maximum RPM test: a dark red rounded border
 * around an overlay panel that holds a title flanked by two warning icons, a subtitle, a wrapped
 * body text and a close button. The close button's command is bound to the close command of the
 * PerigoPopUp dialog host, so pressing it dismisses that dialog, and the button's Click handler
 * runs as well. PerigoPopUp must already exist when this method is called, because the binding
 * reads from it.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Documents;
using Avalonia.Interactivity;
using Avalonia.Layout;
using Avalonia.Markup.Xaml;
using Avalonia.Media;
using Avalonia.Media.Immutable;
using Solribex.Apresentacao.Avalonia.Buttons;
using Solribex.Apresentacao.Avalonia.PopUp.DialogHostComp;
using Solribex.Apresentacao.Avalonia.Preview;
using Solribex.Apresentacao.Avalonia.Preview.Attributes;
using Solribex.Maquina.Controladores.ModeloAplicacao.Fertil;
using Solribex.Maquina.Controladores.ModeloAplicacao.Fertil.Resources;
using Solribex.Maquina.Mensagens.ModuloControlador.TiposControlador.Dados;

namespace Solribex.Maquina.Controladores.Apresentacao.Fertil.Configuracao.ModuloGeral;

/// <summary>
/// Apresentação de tela de Perigo em teste de Rpm máximo.
/// </summary>
[Preview(CommunicationKey = "GeralFertilControllerModule30")]
public partial class ApresentacaoTesteRpmMaximo
    : UserControl<ModeloApresentacaoTesteRpmMaximo, IdentidadeTipoControlador, Void>
{
    /// <summary>
    /// Criação do conteúdo do diálogo de Perigo.
    /// </summary>
    /// <returns>Borda com ícones, textos e botão de fechamento.</returns>
    private Control CriarConteudoPerigo()
    {
        // The indexer pair creates a binding rather than copying a value, so the button's Command
        // follows the dialog host's CloseDialogCommand if it changes. With Width 350 and no
        // horizontal alignment set, the button is centered, and it sits at the bottom 28.5 units
        // above the edge.
        var botaoFechar = new VButton
        {
            [!Button.CommandProperty] = PerigoPopUp[!DialogHost.CloseDialogCommandProperty],
            Height = 70,
            Margin = new Thickness(0, 0, 0, 28.5),
            VCornerRadius = new CornerRadius(8),
            VNormalBackground = new ImmutableSolidColorBrush(0xFFEFEFEF),
            VFontSize = 32,
            VNormalForeground = new ImmutableSolidColorBrush(0xFF000000),
            VPressedBackground = new ImmutableSolidColorBrush(0xFFFFC140),
            VPressedForeground = new ImmutableSolidColorBrush(0xFF000000),
            VText = StringsFertil.PopupPerigoBotaoTexto,
            VTextHorizontalAlignment = HorizontalAlignment.Center,
            VTextVerticalAlignment = VerticalAlignment.Center,
            VerticalAlignment = VerticalAlignment.Bottom,
            Width = 350,
        };
        // Both the bound close command and this handler run on the same click, so closing the
        // danger dialog and the work in AbrirPopUpAtencao_Click happen together.
        botaoFechar.Click += AbrirPopUpAtencao_Click;

        // A Panel stacks its children on top of each other, so placement comes only from
        // alignments and margins. The body text's bottom margin of 120 clears the button, which is
        // 70 high plus a 28.5 margin, or 98.5 in total. The subtitle starts 106 from the top, just
        // below the title band.
        var painel = new Panel
        {
            Children =
            {
                new PathIcon
                {
                    // The as cast yields null if the "Warning" resource is absent or is not a
                    // Geometry, which leaves the icon empty instead of throwing. The same lookup
                    // is repeated for the right-hand icon.
                    Data = this.FindResource("Warning") as Geometry,
                    Foreground = new ImmutableSolidColorBrush(0xFFFFC140),
                    Height = 72,
                    HorizontalAlignment = HorizontalAlignment.Left,
                    Margin = new Thickness(208, 21, 0, 0),
                    VerticalAlignment = VerticalAlignment.Top,
                    Width = 64,
                },
                new TextBlock
                {
                    FontSize = 48,
                    FontWeight = FontWeight.Bold,
                    Foreground = new ImmutableSolidColorBrush(0xFFFFFFFF),
                    HorizontalAlignment = HorizontalAlignment.Center,
                    Margin = new Thickness(0, 24, 0, 0),
                    VerticalAlignment = VerticalAlignment.Top,
                    Inlines =
                    {
                        new Run(StringsFertil.PopupPerigoTitle),
                        " ",
                        new Run("!"),
                    },
                },
                new PathIcon
                {
                    Data = this.FindResource("Warning") as Geometry,
                    Foreground = new ImmutableSolidColorBrush(0xFFFFC140),
                    Height = 72,
                    HorizontalAlignment = HorizontalAlignment.Right,
                    Margin = new Thickness(0, 21, 208, 0),
                    VerticalAlignment = VerticalAlignment.Top,
                    Width = 64,
                },
                new TextBlock
                {
                    FontSize = 38,
                    FontWeight = FontWeight.Bold,
                    Foreground = new ImmutableSolidColorBrush(0xFFFFFFFF),
                    HorizontalAlignment = HorizontalAlignment.Center,
                    Margin = new Thickness(0, 106, 0, 24),
                    Inlines =
                    {
                        new Run(StringsFertil.PopupPerigoSubtitulo),
                        " ",
                        new Run("!"),
                    },
                },
                new TextBlock
                {
                    FontSize = 32,
                    FontWeight = FontWeight.Normal,
                    Foreground = new ImmutableSolidColorBrush(0xFFFFFFFF),
                    HorizontalAlignment = HorizontalAlignment.Center,
                    Margin = new Thickness(0, 0, 0, 120),
                    Text = StringsFertil.PopupPerigoTexto,
                    TextAlignment = TextAlignment.Center,
                    TextWrapping = TextWrapping.Wrap,
                    VerticalAlignment = VerticalAlignment.Bottom,
                },
                botaoFechar,
            },
        };

        // The fixed size is 960 by 367, and the horizontal padding of 30 on each side leaves the
        // panel 900 wide. The icons are offset 208 from each side of that inner width.
        return new Border
        {
            Padding = new Thickness(30, 0, 30, 0),
            Background = new ImmutableSolidColorBrush(0xFF6B0F1A),
            CornerRadius = new CornerRadius(12),
            Height = 367,
            Width = 960,
            Child = painel,
        };
    }
}
