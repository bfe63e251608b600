/*
 * Builds the content of the danger pop-up for this volume-test view: a dark red rounded box with a
 * warning icon on each side of a title, then a subtitle, wrapped body text and a button.
 * CriarPopUpPerigo wraps CriarConteudoPopUpPerigo in a data template, so a new control tree is
 * built whenever the template builds. Pressing the button runs the click handler and also closes
 * the dialog through a binding.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Documents;
using Avalonia.Controls.Templates;
using Avalonia.Data;
using Avalonia.Markup.Xaml;
using Avalonia.Media;
using Solribex.Apresentacao.Avalonia.Buttons;
using Solribex.Apresentacao.Avalonia.Preview;
using Solribex.Maquina.Controladores.ModeloAplicacao.Fertil;
using Solribex.Maquina.Controladores.ModeloAplicacao.Fertil.Resources;
using Solribex.Maquina.Mensagens.ModuloControlador.TiposControlador.Dados;

namespace Solribex.Maquina.Controladores.Apresentacao.Fertil.Configuracao.ModuloGeral;

public partial class ApresentacaoTesteVolume : UserControl<ModeloApresentacaoTesteVolume, IdentidadeTipoControlador, Void>
{
    /// <summary>
    /// The template ignores both of its arguments, so the pop-up looks the same whatever data item
    /// it is given.
    /// </summary>
    private IDataTemplate CriarPopUpPerigo() => new FuncDataTemplate<object>((_, _) => CriarConteudoPopUpPerigo());

    private Control CriarConteudoPopUpPerigo()
    {
        // The box has a fixed size of 960 by 367, and its padding of 30 applies only to the left
        // and right.
        var borda = new Border
        {
            Padding = new Avalonia.Thickness(30, 0, 30, 0),
            Background = Brush.Parse("#FF6B0F1A"),
            CornerRadius = new CornerRadius(12),
            Height = 367,
            Width = 960,
        };

        // A Panel draws its children on top of one another, so each child is placed by its
        // alignment and margins, not by the order of the children.
        var painel = new Panel();
        borda.Child = painel;

        // The left icon sits 208 from the left edge and 21 from the top, level with the title,
        // whose top margin is 24.
        painel.Children.Add(CriarIconeAtencao(Avalonia.Layout.HorizontalAlignment.Left, new Avalonia.Thickness(208, 21, 0, 0)));

        var titulo = new TextBlock
        {
            FontSize = 48,
            FontWeight = FontWeight.Bold,
            Foreground = Brushes.White,
            HorizontalAlignment = Avalonia.Layout.HorizontalAlignment.Center,
            Margin = new Avalonia.Thickness(0, 24, 0, 0),
            VerticalAlignment = Avalonia.Layout.VerticalAlignment.Top,
        };
        // The title is made of the localized text, a space and a separate "!" run.
        titulo.Inlines!.Add(new Run(StringsFertil.PopupPerigoTitle));
        titulo.Inlines.Add(" ");
        titulo.Inlines.Add(new Run("!"));
        painel.Children.Add(titulo);

        painel.Children.Add(CriarIconeAtencao(Avalonia.Layout.HorizontalAlignment.Right, new Avalonia.Thickness(0, 21, 208, 0)));

        // A top margin of 106 moves the subtitle below the 48-point title.
        var subtitulo = new TextBlock
        {
            FontSize = 38,
            FontWeight = FontWeight.Bold,
            Foreground = Brushes.White,
            HorizontalAlignment = Avalonia.Layout.HorizontalAlignment.Center,
            Margin = new Avalonia.Thickness(0, 106, 0, 24),
        };
        subtitulo.Inlines!.Add(new Run(StringsFertil.PopupPerigoSubtitulo));
        subtitulo.Inlines.Add(" ");
        subtitulo.Inlines.Add(new Run("!"));
        painel.Children.Add(subtitulo);

        // The body text is anchored to the bottom with a margin of 120, which leaves room for the
        // button below it.
        painel.Children.Add(new TextBlock
        {
            FontSize = 32,
            FontWeight = FontWeight.Normal,
            Foreground = Brushes.White,
            HorizontalAlignment = Avalonia.Layout.HorizontalAlignment.Center,
            Margin = new Avalonia.Thickness(0, 0, 0, 120),
            Text = StringsFertil.PopupPerigoTexto,
            TextAlignment = TextAlignment.Center,
            TextWrapping = TextWrapping.Wrap,
            VerticalAlignment = Avalonia.Layout.VerticalAlignment.Bottom,
        });

        // The button's bottom margin is 28.5 and its height is 70, so its top edge is 98.5 above
        // the bottom, under the body text's 120 margin.
        var botao = new VButton
        {
            Height = 70,
            Margin = new Avalonia.Thickness(0, 0, 0, 28.5),
            VCornerRadius = new CornerRadius(8),
            VNormalBackground = Brush.Parse("#FFEFEFEF"),
            VFontSize = 32,
            VNormalForeground = Brushes.Black,
            VPressedBackground = Brush.Parse("#FFFFC140"),
            VPressedForeground = Brushes.Black,
            VText = StringsFertil.PopupPerigoBotaoTexto,
            VTextHorizontalAlignment = Avalonia.Layout.HorizontalAlignment.Center,
            VTextVerticalAlignment = Avalonia.Layout.VerticalAlignment.Center,
            VerticalAlignment = Avalonia.Layout.VerticalAlignment.Bottom,
            Width = 350,
        };
        botao.Click += AbrirPopUpAtencao_Click;
        // The button both runs its Click handler and executes CloseDialogCommand, resolved by name
        // from the element called "PerigoPopUp", so the danger box closes as the confirmation
        // dialog opens.
        botao.Bind(Button.CommandProperty, new Binding("CloseDialogCommand")
        {
            ElementName = "PerigoPopUp",
            NameScope = new System.WeakReference<INameScope>(NameScope.GetNameScope(this))
        });
        painel.Children.Add(botao);

        return borda;
    }

    /// <summary>
    /// The geometry comes from the "Warning" resource through FindResource. If that lookup returns
    /// nothing or a non-Geometry value, the `as` cast leaves Data null. The yellow matches the
    /// button's pressed background.
    /// </summary>
    private PathIcon CriarIconeAtencao(Avalonia.Layout.HorizontalAlignment alinhamento, Avalonia.Thickness margem)
    {
        return new PathIcon
        {
            Data = this.FindResource("Warning") as Geometry,
            Foreground = Brush.Parse("#FFFFC140"),
            Height = 72,
            HorizontalAlignment = alinhamento,
            Margin = margem,
            VerticalAlignment = Avalonia.Layout.VerticalAlignment.Top,
            Width = 64,
        };
    }
}
