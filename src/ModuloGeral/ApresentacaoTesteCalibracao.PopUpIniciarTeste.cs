/*
 * Builds the content of the confirmation popup that asks whether to start a calibration test, as a
 * data template made in code. The template yields a dark panel with a title, an explanatory text
 * and two buttons. Both buttons are bound to the close command of the dialog host named by
 * NomePopupTeste, found through this control's name scope. The calibrate button also has a tap
 * handler that starts the test, so only that choice goes past closing the popup.
 */
using System;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Documents;
using Avalonia.Controls.Templates;
using Avalonia.Data;
using Avalonia.Input;
using Avalonia.Interactivity;
using Avalonia.Layout;
using Avalonia.Media;
using Avalonia.Media.Immutable;
using Solribex.Apresentacao.Avalonia.Buttons;
using Solribex.Apresentacao.Avalonia.PopUp.DialogHostComp;
using Solribex.Apresentacao.Avalonia.Preview;
using Solribex.Infraestrutura.Dependency;
using Solribex.Maquina.Controladores.ModeloAplicacao.Fertil.Resources;
using Solribex.Maquina.Controladores.ModeloAplicacao.Fertil;
using Solribex.Maquina.Mensagens.ModuloControlador.TiposControlador.Dados;

namespace Solribex.Maquina.Controladores.Apresentacao.Fertil.Configuracao.ModuloGeral;

public partial class ApresentacaoTesteCalibracao : UserControl<ModeloApresentacaoTesteCalibracao
    , IdentidadeTipoControlador
    , Void>
{
    /// <summary>
    /// Element name the close binding searches for. The binding resolves CloseDialogCommand on
    /// whatever element carries this name.
    /// </summary>
    private const string NomePopupTeste = "IniciarTestePopup";

    private IDataTemplate CriarTemplateTesteCalibracao()
    {
        // The predicate accepts any data item. The content ignores the data and is built anew each
        // time the template is applied.
        return new FuncDataTemplate(_ => true, (_, _) => CriarConteudoTesteCalibracao());
    }

    private Control CriarConteudoTesteCalibracao()
    {
        var titulo = new TextBlock
        {
            FontSize = 38,
            FontWeight = FontWeight.SemiBold,
            Foreground = Brushes.White,
            HorizontalAlignment = HorizontalAlignment.Center,
            Margin = new Thickness(0, 0, 0, 24)
        };
        // The title is built from three inlines (the localized title, a space, and an exclamation
        // mark), so the exclamation mark is not part of the localized string.
        titulo.Inlines!.Add(new Run(StringsFertil.PopupTesteTitle));
        titulo.Inlines.Add(" ");
        titulo.Inlines.Add(new Run("!"));

        var texto = new TextBlock
        {
            FontSize = 32,
            Foreground = Brushes.White,
            HorizontalAlignment = HorizontalAlignment.Center,
            Margin = new Thickness(0, 0, 0, 36.5),
            Text = StringsFertil.PopupTesteText,
            TextAlignment = TextAlignment.Center,
            TextWrapping = TextWrapping.Wrap
        };

        // Fixed width and right margin keep the two buttons side by side and apart inside the
        // centered horizontal panel.
        var botaoNao = new VButton
        {
            Height = 70,
            Margin = new Thickness(0, 0, 32, 0),
            VCornerRadius = new CornerRadius(8),
            VNormalBackground = Brushes.White,
            VNormalForeground = Brushes.Black,
            VFontSize = 32,
            VPressedBackground = new ImmutableSolidColorBrush(Color.FromUInt32(0xFF43B6DB)),
            VPressedForeground = Brushes.Black,
            VText = StringsFertil.PopupTesteNo,
            VTextHorizontalAlignment = HorizontalAlignment.Center,
            VTextVerticalAlignment = VerticalAlignment.Center,
            Width = 350
        };
        // Choosing "no" only closes the popup. No other handler is attached.
        botaoNao.Bind(Button.CommandProperty, CriarBindingFecharPopup());

        var botaoCalibrar = new VButton
        {
            Height = 70,
            VCornerRadius = new CornerRadius(8),
            VNormalBackground = new ImmutableSolidColorBrush(Color.FromUInt32(0xFF5DE4FF)),
            VFontSize = 32,
            VNormalForeground = Brushes.Black,
            VPressedBackground = new ImmutableSolidColorBrush(Color.FromUInt32(0xFF43B6DB)),
            VPressedForeground = Brushes.Black,
            VText = StringsFertil.PopupTesteCalibrar,
            VTextHorizontalAlignment = HorizontalAlignment.Center,
            VTextVerticalAlignment = VerticalAlignment.Center,
            Width = 350
        };
        // It uses the same close command as the "no" button, and the start is added below.
        botaoCalibrar.Bind(Button.CommandProperty, CriarBindingFecharPopup());
        // Both the closing command and this handler react to the tap, so the popup closes and the
        // test starts.
        botaoCalibrar.AddHandler(InputElement.TappedEvent, IniciarTest_OnTapped,
            RoutingStrategies.Direct | RoutingStrategies.Bubble);

        var botoes = new StackPanel
        {
            HorizontalAlignment = HorizontalAlignment.Center,
            Orientation = Orientation.Horizontal
        };
        botoes.Children.Add(botaoNao);
        botoes.Children.Add(botaoCalibrar);

        var painel = new StackPanel
        {
            VerticalAlignment = VerticalAlignment.Center
        };
        painel.Children.Add(titulo);
        painel.Children.Add(texto);
        painel.Children.Add(botoes);

        // The border has a fixed size of 860 by 313, so a long localized text wraps inside this
        // width rather than widening the popup.
        return new Border
        {
            Background = new ImmutableSolidColorBrush(Color.FromUInt32(0xFF101010)),
            CornerRadius = new CornerRadius(12),
            Height = 313,
            Width = 860,
            Child = painel
        };
    }

    /// <summary>
    /// A new binding is made per call, because a binding instance is applied to one button here.
    /// </summary>
    private Binding CriarBindingFecharPopup()
    {
        // The name scope is taken from this control and passed explicitly, so the element name is
        // looked up there. It is held through a WeakReference, so the binding itself keeps no
        // strong reference to the scope.
        return new Binding(nameof(DialogHost.CloseDialogCommand))
        {
            ElementName = NomePopupTeste,
            NameScope = new WeakReference<INameScope?>(NameScope.GetNameScope(this))
        };
    }
}
