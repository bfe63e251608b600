/*
 * Builds, in code, the content of a popup for this control: a dark, fixed-size rounded box holding
 * a bold title, a line of body text and a close button, stacked vertically. The texts come from
 * the StringsFertil resources. The close button's command is bound by name to an element called
 * SalvarTestePopUp, so closing is handled by that element and not by this method.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Documents;
using Avalonia.Data;
using Avalonia.Layout;
using Avalonia.Media;
using Avalonia.Media.Immutable;
using Solribex.Apresentacao.Avalonia.Buttons;
using Solribex.Apresentacao.Avalonia.Preview;
using Solribex.Maquina.Controladores.ModeloAplicacao.Fertil;
using Solribex.Maquina.Controladores.ModeloAplicacao.Fertil.Resources;
using Solribex.Maquina.Mensagens.ModuloControlador.TiposControlador.Dados;

namespace Solribex.Maquina.Controladores.Apresentacao.Fertil.Configuracao.ModuloGeral
{
    public partial class ApresentacaoTesteVolume : UserControl<ModeloApresentacaoTesteVolume, IdentidadeTipoControlador, Void>
    {
        /// <summary>
        /// Each call creates a new tree of controls; the children are stacked top to bottom in the
        /// order they are added (title, text, button).
        /// </summary>
        private Control CriarConteudoSalvarTestePopUp()
        {
            // Vertical centring places the stack in the middle of the fixed-height border returned
            // at the end.
            var painel = new StackPanel
            {
                VerticalAlignment = VerticalAlignment.Center
            };

            var titulo = new TextBlock
            {
                FontSize = 38d,
                FontWeight = FontWeight.Bold,
                Foreground = new ImmutableSolidColorBrush(0xFFFFFFFFu),
                HorizontalAlignment = HorizontalAlignment.Center,
                Margin = new Thickness(0d, 0d, 0d, 24d)
            };
            // The title is made of three inlines: the resource text, a space and a literal "!".
            titulo.Inlines.Add(new Run { Text = StringsFertil.PopUpSalvarTesteTitulo });
            titulo.Inlines.Add(" ");
            titulo.Inlines.Add(new Run { Text = "!" });
            painel.Children.Add(titulo);

            var texto = new TextBlock
            {
                FontSize = 32d,
                FontWeight = FontWeight.Normal,
                Foreground = new ImmutableSolidColorBrush(0xFFFFFFFFu),
                HorizontalAlignment = HorizontalAlignment.Center,
                Margin = new Thickness(0d, 0d, 0d, 24d),
                Text = StringsFertil.PopUpSalvarTesteText
            };
            painel.Children.Add(texto);

            // The button is added to the panel before it is bound and styled; the settings below
            // apply to the same instance either way.
            var botaoFechar = new VButton();
            painel.Children.Add(botaoFechar);
            // The command is found by element name in this control's name scope, given explicitly:
            // the popup is built in code, outside any XAML name scope, and without it
            // SalvarTestePopUp would not resolve and the button would have no command.
            botaoFechar.Bind(Button.CommandProperty, new Binding("CloseDialogCommand")
            {
                ElementName = "SalvarTestePopUp",
                NameScope = new System.WeakReference<INameScope>(NameScope.GetNameScope(this)!)
            });
            // The button has a fixed size of 350 by 70; its pressed background is a darker shade
            // of the normal one, with black text in both states.
            botaoFechar.Height = 70d;
            botaoFechar.VCornerRadius = new CornerRadius(8d);
            botaoFechar.VNormalBackground = new ImmutableSolidColorBrush(0xFF5DE4FFu);
            botaoFechar.VNormalForeground = new ImmutableSolidColorBrush(0xFF000000u);
            botaoFechar.VFontSize = 32d;
            botaoFechar.VPressedBackground = new ImmutableSolidColorBrush(0xFF43B6DBu);
            botaoFechar.VPressedForeground = new ImmutableSolidColorBrush(0xFF000000u);
            botaoFechar.VText = StringsFertil.PopUpSalvarTesteFechar;
            botaoFechar.VTextHorizontalAlignment = HorizontalAlignment.Center;
            botaoFechar.VTextVerticalAlignment = VerticalAlignment.Center;
            botaoFechar.Width = 350d;

            // The outer border is a fixed 860 by 257, so the title (38), the text (32), the button
            // (70) and two 24-unit margins must fit inside that height.
            return new Border
            {
                Background = new ImmutableSolidColorBrush(0xFF101010u),
                CornerRadius = new CornerRadius(12d),
                Height = 257d,
                Width = 860d,
                Child = painel
            };
        }
    }
}
