/*
 * Builds, in code, the content of a confirmation popup for zeroing the calibration test: a title,
 * a message and a row with No and Yes buttons inside a dark rounded border. Both buttons bind
 * their command to CloseDialogCommand on the element named ZerarTeste, so either one closes the
 * dialog. Only Yes also runs the ZerarTesteClick handler.
 */
using System;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Documents;
using Avalonia.Data;
using Avalonia.Layout;
using Avalonia.Media;
using Solribex.Apresentacao.Avalonia.Buttons;
using Solribex.Apresentacao.Avalonia.Preview;
using Solribex.Maquina.Controladores.ModeloAplicacao.Fertil;
using Solribex.Maquina.Controladores.ModeloAplicacao.Fertil.Resources;
using Solribex.Maquina.Mensagens.ModuloControlador.TiposControlador.Dados;

namespace Solribex.Maquina.Controladores.Apresentacao.Fertil.Configuracao.ModuloGeral
{
	public partial class ApresentacaoTesteCalibracao : UserControl<ModeloApresentacaoTesteCalibracao, IdentidadeTipoControlador, Void>
	{
		/// <summary>
		/// The fixed 860-wide border leaves room for the button row, which needs 350 + 32 + 350 =
		/// 732 units.
		/// </summary>
		private Control CriarConteudoZerarTeste()
		{
			var titulo = new TextBlock
			{
				FontSize = 38d,
				FontWeight = FontWeight.SemiBold,
				Foreground = new SolidColorBrush(Color.Parse("#FFFFFFFF")),
				HorizontalAlignment = HorizontalAlignment.Center,
				Margin = new Thickness(0d, 0d, 0d, 24d)
			};
			// The title is assembled from three inlines, the localized title, a space and an
			// exclamation mark, so it reads as the title followed by " !".
			titulo.Inlines.Add(new Run(StringsFertil.PopupSalvarTitle));
			titulo.Inlines.Add(" ");
			titulo.Inlines.Add(new Run("!"));

			var texto = new TextBlock
			{
				FontSize = 32d,
				Foreground = new SolidColorBrush(Color.Parse("#FFFFFFFF")),
				HorizontalAlignment = HorizontalAlignment.Center,
				Margin = new Thickness(0d, 0d, 0d, 36.5),
				Text = StringsFertil.PopupZerarText,
				TextAlignment = TextAlignment.Center,
				TextWrapping = TextWrapping.Wrap
			};

			var botaoNao = new VButton
			{
				Height = 70d,
				Margin = new Thickness(0d, 0d, 32d, 0d),
				VCornerRadius = new CornerRadius(8d),
				VNormalBackground = new SolidColorBrush(Color.Parse("#FFFFFFFF")),
				VFontSize = 32d,
				VNormalForeground = new SolidColorBrush(Color.Parse("#FF000000")),
				VPressedBackground = new SolidColorBrush(Color.Parse("#FF43B6DB")),
				VPressedForeground = new SolidColorBrush(Color.Parse("#FF000000")),
				VText = StringsFertil.OperacaoPopUpDoseNao,
				VTextHorizontalAlignment = HorizontalAlignment.Center,
				VTextVerticalAlignment = VerticalAlignment.Center,
				Width = 350d
			};
			// No has no Click handler, so a press only closes the dialog through the bound
			// command.
			botaoNao.Bind(Button.CommandProperty, CriarBindingFecharDialogo());

			var botaoSim = new VButton
			{
				Height = 70d,
				VCornerRadius = new CornerRadius(8d),
				VNormalBackground = new SolidColorBrush(Color.Parse("#FF5DE4FF")),
				VFontSize = 32d,
				VNormalForeground = new SolidColorBrush(Color.Parse("#FF000000")),
				VPressedBackground = new SolidColorBrush(Color.Parse("#FF43B6DB")),
				VPressedForeground = new SolidColorBrush(Color.Parse("#FF000000")),
				VText = StringsFertil.Sim,
				VTextHorizontalAlignment = HorizontalAlignment.Center,
				VTextVerticalAlignment = VerticalAlignment.Center,
				Width = 350d
			};
			// Yes has the ZerarTesteClick handler as well as the same close-dialog command binding
			// that No gets.
			botaoSim.Click += ZerarTesteClick;
			botaoSim.Bind(Button.CommandProperty, CriarBindingFecharDialogo());

			var painelBotoes = new StackPanel
			{
				HorizontalAlignment = HorizontalAlignment.Center,
				Orientation = Orientation.Horizontal
			};
			// The order of adding sets the layout, with No on the left and Yes on the right. The
			// 32-unit right margin on No is the gap between them.
			painelBotoes.Children.Add(botaoNao);
			painelBotoes.Children.Add(botaoSim);

			var painel = new StackPanel
			{
				VerticalAlignment = VerticalAlignment.Center
			};
			painel.Children.Add(titulo);
			painel.Children.Add(texto);
			painel.Children.Add(painelBotoes);

			return new Border
			{
				Background = new SolidColorBrush(Color.Parse("#FF101010")),
				CornerRadius = new CornerRadius(12d),
				Height = 313d,
				Width = 860d,
				Child = painel
			};
		}

		/// <summary>
		/// Each call returns a new Binding, so each button gets its own instance. The command is
		/// looked up on the element named ZerarTeste, searched in the name scope found from this
		/// control. That scope is held through a weak reference.
		/// </summary>
		private Binding CriarBindingFecharDialogo()
		{
			return new Binding("CloseDialogCommand")
			{
				ElementName = "ZerarTeste",
				NameScope = new WeakReference<INameScope>(this.FindNameScope())
			};
		}
	}
}
