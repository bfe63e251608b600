/*
 * Builds the save-confirmation popup shown in the dialog host named "SalvarPopUp". The popup has a
 * white success title, a white message and a close button inside a dark rounded box. The button is
 * bound to the host's close-dialog command and also raises FecharPopUp_OnClick.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Templates;
using Avalonia.Layout;
using Avalonia.Media;
using Avalonia.Media.Immutable;
using Solribex.Apresentacao.Avalonia.Buttons;
using Solribex.Apresentacao.Avalonia.PopUp.DialogHostComp;
using Solribex.Maquina.Controladores.ModeloAplicacao.Fertil.Resources;

namespace Solribex.Maquina.Controladores.Apresentacao.Fertil.Configuracao.ModuloConfiguracaoControladorFertil
{
    public partial class ApresentacaoConfiguracaoFertilMotorEletrico
    {
        /// <summary>
        /// The template's match predicate accepts any data, and its build function ignores both the
        /// data and the name scope. Each time the template is applied, it builds a new control
        /// tree.
        /// </summary>
        private IDataTemplate CriarTemplatePopUpSalvar()
        {
            return new FuncDataTemplate(_ => true, (_, _) =>
            {
                var painel = new StackPanel
                {
                    Orientation = Orientation.Vertical
                };

                painel.Children.Add(new TextBlock
                {
                    FontSize = 38,
                    FontWeight = FontWeight.SemiBold,
                    Foreground = new ImmutableSolidColorBrush(0xFFFFFFFF),
                    HorizontalAlignment = HorizontalAlignment.Center,
                    Margin = new Thickness(0, 24, 0, 24),
                    Text = StringsFertil.Sucesso
                });

                painel.Children.Add(new TextBlock
                {
                    FontSize = 34,
                    FontWeight = FontWeight.Normal,
                    Foreground = new ImmutableSolidColorBrush(0xFFFFFFFF),
                    HorizontalAlignment = HorizontalAlignment.Center,
                    Margin = new Thickness(0, 0, 0, 24),
                    Text = StringsFertil.ConfigAppSalvas
                });

                var botaoFechar = new VButton
                {
                    Height = 70,
                    VCornerRadius = new CornerRadius(8, 8, 8, 8),
                    VFontSize = 32,
                    VNormalBackground = new ImmutableSolidColorBrush(0xFF5DE4FF),
                    VNormalForeground = new ImmutableSolidColorBrush(0xFF000000),
                    VPressedBackground = new ImmutableSolidColorBrush(0xFF43B6DB),
                    VPressedForeground = new ImmutableSolidColorBrush(0xFF000000),
                    VText = StringsFertil.Fechar,
                    VTextHorizontalAlignment = HorizontalAlignment.Center,
                    VTextVerticalAlignment = VerticalAlignment.Center,
                    Width = 350
                };

                // The lookup runs each time the template builds, not when this method is called.
                // If no control named "SalvarPopUp" is found, the button gets no command and only
                // its Click handler runs.
                var salvarPopUp = this.FindControl<DialogHost>("SalvarPopUp");
                if (salvarPopUp != null)
                    botaoFechar[!Button.CommandProperty] = salvarPopUp[!DialogHost.CloseDialogCommandProperty];

                // This handler is attached whether or not the command binding was made.
                botaoFechar.Click += FecharPopUp_OnClick;
                painel.Children.Add(botaoFechar);

                // The 860x257 box has a fixed size and does not grow with its content.
                return new Border
                {
                    Background = new ImmutableSolidColorBrush(0xFF101010),
                    CornerRadius = new CornerRadius(12, 12, 12, 12),
                    Height = 257,
                    Width = 860,
                    Child = painel
                };
            });
        }
    }
}
