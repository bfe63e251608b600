/*
 * Builds the content for the volume test screen's popups as data templates whose factory creates a
 * new control tree each time a template is applied. The finished popup is a dark fixed-size panel
 * holding a title, a message and a close button. The button closes the dialog by binding to the
 * CloseDialogCommand of an element named "FinalizadoPopUp", which is looked up in this control's
 * name scope. The save-test template follows the same pattern.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Documents;
using Avalonia.Controls.Templates;
using Avalonia.Data;
using Avalonia.Layout;
using Avalonia.Media;
using Avalonia.Media.Immutable;
using Solribex.Apresentacao.Avalonia.Buttons;
using Solribex.Apresentacao.Avalonia.PopUp.DialogHostComp;
using Solribex.Apresentacao.Avalonia.Preview;
using Solribex.Maquina.Controladores.ModeloAplicacao.Fertil;
using Solribex.Maquina.Controladores.ModeloAplicacao.Fertil.Resources;
using Solribex.Maquina.Mensagens.ModuloControlador.TiposControlador.Dados;

namespace Solribex.Maquina.Controladores.Apresentacao.Fertil.Configuracao.ModuloGeral
{
  /// <summary>
  /// Tela de Finalizado para o Teste de Volumes
  /// </summary>
  public partial class ApresentacaoTesteVolume : UserControl<ModeloApresentacaoTesteVolume, IdentidadeTipoControlador, Void>
  {
    private IDataTemplate CriarPopUpFinalizado()
    {
      // Both lambda arguments (the data item and the name scope) are ignored, so the same content
      // appears whatever object the dialog shows.
      return new FuncDataTemplate<object>((_, _) => CriarConteudoFinalizado());
    }

    private Control CriarConteudoFinalizado()
    {
      // The title is built from three runs: the localized text, a space and "!". The exclamation
      // mark is therefore added here rather than held in the resource string.
      var titulo = new TextBlock
      {
        FontSize = 38,
        FontWeight = FontWeight.Bold,
        Foreground = new ImmutableSolidColorBrush(Colors.White),
        HorizontalAlignment = HorizontalAlignment.Center,
        Margin = new Thickness(0, 0, 0, 24),
        Inlines = new InlineCollection
        {
          new Run(StringsFertil.PopUpFinalizadoTitle),
          " ",
          new Run("!")
        }
      };

      var texto = new TextBlock
      {
        FontSize = 32,
        FontWeight = FontWeight.Normal,
        Foreground = new ImmutableSolidColorBrush(Colors.White),
        HorizontalAlignment = HorizontalAlignment.Center,
        Margin = new Thickness(0, 0, 0, 24),
        Text = StringsFertil.PopUpFinalizadoText1
      };

      var botaoFechar = new VButton();
      // The binding looks up "FinalizadoPopUp" in this control's name scope, which it holds
      // through a weak reference. If no element with that name is found, the button is left
      // without a command.
      botaoFechar.Bind(Button.CommandProperty, new Binding
      {
        ElementName = "FinalizadoPopUp",
        Path = nameof(DialogHost.CloseDialogCommand),
        NameScope = new System.WeakReference<INameScope>(NameScope.GetNameScope(this))
      });
      botaoFechar.Height = 70;
      botaoFechar.HorizontalAlignment = HorizontalAlignment.Center;
      botaoFechar.VCornerRadius = new CornerRadius(8);
      botaoFechar.VFontSize = 32;
      botaoFechar.VNormalBackground = new ImmutableSolidColorBrush(Color.FromUInt32(0xFF5DE4FF));
      botaoFechar.VNormalForeground = new ImmutableSolidColorBrush(Colors.Black);
      botaoFechar.VPressedBackground = new ImmutableSolidColorBrush(Color.FromUInt32(0xFF43B6DB));
      botaoFechar.VPressedForeground = new ImmutableSolidColorBrush(Colors.Black);
      botaoFechar.VText = StringsFertil.PopUpFinalizadoFechar;
      botaoFechar.VTextHorizontalAlignment = HorizontalAlignment.Center;
      botaoFechar.VTextVerticalAlignment = VerticalAlignment.Center;
      botaoFechar.Width = 350;

      // The panel has a fixed size of 740 by 260. The StackPanel lists title, text and button from
      // top to bottom in the order they are added.
      return new Border
      {
        Background = new ImmutableSolidColorBrush(Color.FromUInt32(0xFF101010)),
        CornerRadius = new CornerRadius(12),
        Height = 260,
        Width = 740,
        Child = new StackPanel
        {
          VerticalAlignment = VerticalAlignment.Center,
          Children = { titulo, texto, botaoFechar }
        }
      };
    }

    /// <summary>
    /// This template rebuilds its content each time it is applied, like the finished popup's
    /// template.
    /// </summary>
    private IDataTemplate CriarPopUpSalvarTeste()
    {
      return new FuncDataTemplate<object>((_, _) => CriarConteudoSalvarTestePopUp());
    }
  }
}
