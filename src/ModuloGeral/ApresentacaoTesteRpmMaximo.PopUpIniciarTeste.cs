/*
 * Builds the content of the confirmation popup for the maximum RPM test: a title, a two-line
 * message and a row with No and Yes buttons, all inside a fixed-size dark panel. Both buttons bind
 * their command to the dialog element named by NomeDialogo, and Yes also runs
 * IniciarTeste_OnTapped when tapped. The method reads this control's name scope, so it must run
 * once that scope exists.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Documents;
using Avalonia.Data;
using Avalonia.Input;
using Avalonia.Interactivity;
using Avalonia.Layout;
using Avalonia.Media;
using Avalonia.Media.Immutable;
using Solribex.Apresentacao.Avalonia.Buttons;
using Solribex.Apresentacao.Avalonia.Preview;
using Solribex.Maquina.Controladores.ModeloAplicacao.Fertil;
using Solribex.Maquina.Mensagens.ModuloControlador.TiposControlador.Dados;
using Solribex.Maquina.Controladores.ModeloAplicacao.Fertil.Resources;

namespace Solribex.Maquina.Controladores.Apresentacao.Fertil.Configuracao.ModuloGeral;

public partial class ApresentacaoTesteRpmMaximo : UserControl<ModeloApresentacaoTesteRpmMaximo, IdentidadeTipoControlador, Void>
{
    /// <summary>
    /// Both bindings below look up the dialog by this name, so it must match the name given to the
    /// dialog element.
    /// </summary>
    private const string NomeDialogo = "IniciarTestePopup";

    /// <summary>
    /// Each call creates new controls, so the returned Border has no parent yet and can be placed
    /// in the popup.
    /// </summary>
    private Border CriarConteudoIniciarTestePopup()
    {
        var titulo = new TextBlock
        {
            FontSize = 38,
            FontWeight = FontWeight.SemiBold,
            Foreground = new ImmutableSolidColorBrush(0xFFFFFFFF),
            HorizontalAlignment = HorizontalAlignment.Center,
            Margin = new Thickness(0, 0, 0, 24)
        };
        // The title is built from three inlines, the localized title, a space and "!", so it reads
        // as the title followed by " !".
        titulo.Inlines.Add(new Run { Text = StringsFertil.PopupTesteTitle });
        titulo.Inlines.Add(" ");
        titulo.Inlines.Add(new Run { Text = "!" });

        var texto = new TextBlock
        {
            FontSize = 32,
            Foreground = new ImmutableSolidColorBrush(0xFFFFFFFF),
            HorizontalAlignment = HorizontalAlignment.Center,
            Margin = new Thickness(0, 0, 0, 36.5),
            TextAlignment = TextAlignment.Center
        };
        // The LineBreak splits the two localized texts onto separate lines, and TextAlignment
        // centers each line on its own.
        texto.Inlines.Add(new Run { Text = StringsFertil.PopupRPMTestText1 });
        texto.Inlines.Add(new LineBreak());
        texto.Inlines.Add(new Run { Text = StringsFertil.PopupRPMTestText2 });

        // The right margin of 32 is the only gap between the buttons: 350 + 32 + 350 = 732 wide,
        // which fits in the 920 left inside the panel's padding.
        var botaoNao = new VButton
        {
            Height = 70,
            Margin = new Thickness(0, 0, 32, 0),
            VCornerRadius = new CornerRadius(8),
            VNormalBackground = new ImmutableSolidColorBrush(0xFFFFFFFF),
            VNormalForeground = new ImmutableSolidColorBrush(0xFF000000),
            VFontSize = 32,
            VPressedBackground = new ImmutableSolidColorBrush(0xFF43B6DB),
            VPressedForeground = new ImmutableSolidColorBrush(0xFF000000),
            VText = StringsFertil.PopupRPMTestNao,
            VTextHorizontalAlignment = HorizontalAlignment.Center,
            VTextVerticalAlignment = VerticalAlignment.Center,
            Width = 350
        };
        // The binding resolves by ElementName, so a dialog element named "IniciarTestePopup" must
        // be reachable in this control's name scope. If it is not, No leaves the dialog open.
        // A binding made in code finds names only in the name scope it is given.
        var escopo = new System.WeakReference<INameScope>(NameScope.GetNameScope(this)!);
        // No has no other handler, so closing the dialog through this command is all it does.
        botaoNao.Bind(Button.CommandProperty,
            new Binding("CloseDialogCommand") { ElementName = NomeDialogo, NameScope = escopo });

        var botaoSim = new VButton
        {
            Height = 70,
            VCornerRadius = new CornerRadius(8),
            VFontSize = 32,
            VNormalBackground = new ImmutableSolidColorBrush(0xFF5DE4FF),
            VNormalForeground = new ImmutableSolidColorBrush(0xFF000000),
            VPressedBackground = new ImmutableSolidColorBrush(0xFF43B6DB),
            VPressedForeground = new ImmutableSolidColorBrush(0xFF000000),
            VText = StringsFertil.PopupRPMTestSim,
            VTextHorizontalAlignment = HorizontalAlignment.Center,
            VTextVerticalAlignment = VerticalAlignment.Center,
            Width = 350
        };
        // Yes reuses the same weak scope reference, so both buttons resolve the same dialog.
        botaoSim.Bind(Button.CommandProperty,
            new Binding("CloseDialogCommand") { ElementName = NomeDialogo, NameScope = escopo });
        // The Direct and Bubble strategies let the handler see taps on the button itself and taps
        // that bubble up from its inner content. Because handled events are not requested, a tap
        // that a child marks as handled never reaches it.
        botaoSim.AddHandler(InputElement.TappedEvent, IniciarTeste_OnTapped, RoutingStrategies.Direct | RoutingStrategies.Bubble);

        // No comes first, so it sits on the left.
        var botoes = new StackPanel
        {
            HorizontalAlignment = HorizontalAlignment.Center,
            Orientation = Orientation.Horizontal,
            Children = { botaoNao, botaoSim }
        };

        // The size is fixed at 980 by 316, and the inner stack is centered vertically, so the
        // title, message and buttons sit in the middle of the panel.
        return new Border
        {
            Background = new ImmutableSolidColorBrush(0xFF101010),
            CornerRadius = new CornerRadius(12),
            Height = 316,
            Padding = new Thickness(30, 0, 30, 0),
            Width = 980,
            Child = new StackPanel
            {
                VerticalAlignment = VerticalAlignment.Center,
                Children = { titulo, texto, botoes }
            }
        };
    }
}
