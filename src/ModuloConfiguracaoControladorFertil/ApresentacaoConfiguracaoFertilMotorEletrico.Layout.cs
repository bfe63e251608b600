/*
 * Builds the electric-motor configuration screen entirely in code: a header, a horizontal row with
 * a section column, a product column and a column of parameter boxes, then save and back buttons,
 * a disconnected-electronics warning and a save dialog host. All data reaches the controls through
 * string binding paths on the DataContext, such as "Secoes", "ProdutoSelecionado",
 * "Parametros.IntegralR", "ComandoSalvar", "HabilitarSalvar" and "EletronicaDesconectada", so
 * renaming a model property silently breaks its binding. Styles are registered first and matched
 * by class names that the builder methods add to each control. The dialog template is stored in
 * Resources before it is looked up, and the dialog host is registered in a fresh name scope once
 * the tree is built.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Controls.Templates;
using Avalonia.Data;
using Avalonia.Input;
using Avalonia.Input.TextInput;
using Avalonia.Layout;
using Avalonia.Markup.Xaml;
using Avalonia.Markup.Xaml.MarkupExtensions;
using Avalonia.Platform;
using Avalonia.Styling;
using Solribex.Apresentacao.Avalonia.Preview;
using Avalonia.Media;
using Avalonia.Media.Imaging;
using Avalonia.Media.Immutable;
using Avalonia.Threading;
using Solribex.Maquina.Controladores.ModeloAplicacao.Fertil.Resources;
using Solribex.Maquina.Controladores.ModeloAplicacao.Fertil;
using Solribex.Maquina.Mensagens.ModuloControlador.TiposControlador.Dados;
using Solribex.Apresentacao.Avalonia.Buttons;
using Solribex.Apresentacao.Avalonia.Headers;
using Solribex.Apresentacao.Avalonia.Inputs;
using Solribex.Apresentacao.Avalonia.Inputs.TextBoxTypes;
using Solribex.Apresentacao.Avalonia.Inputs.TextBoxTypes.NumericNullTextBoxes;
using Solribex.Apresentacao.Avalonia.PopUp.DialogHostComp;
using Solribex.Maquina.Controladores.ModeloAplicacao;
using Solribex.Infraestrutura.Dependency;
using Avalonia.Interactivity;

namespace Solribex.Maquina.Controladores.Apresentacao.Fertil.Configuracao.ModuloConfiguracaoControladorFertil
{
    public partial class ApresentacaoConfiguracaoFertilMotorEletrico : UserControl<
        ModeloApresentacaoConfiguracaoMotorPosicional, IdentidadeTipoControlador, Void
        >
    {
        /// <summary>
        /// Pack URI prefix for bitmaps in another assembly; each selection column appends its file
        /// name, so every image it names must be an AvaloniaResource of that assembly or
        /// AssetLoader.Open throws while the screen is being built.
        /// </summary>
        private const string CaminhoAssets = "avares://Solribex.Maquina.Controladores.Apresentacao.Fertil.Aplicativo/Assets/";

        /// <summary>
        /// The save popup, as a named control in markup would be kept.
        /// </summary>
        private DialogHost SalvarPopUp = null!;

        /// <summary>
        /// The order matters: styles and the "PopUpSalvar" resource must exist before the controls
        /// that use them. FindResource for the dialog template only sees what was put in Resources
        /// above it.
        /// </summary>
        private void InitializeComponent()
        {
            AdicionarEstilos();

            Resources["PopUpSalvar"] = CriarTemplatePopUpSalvar();

            var grade = new Grid
            {
                Background = new ImmutableSolidColorBrush(0xFF040404u),
                RowDefinitions = new RowDefinitions
                {
                    new RowDefinition(new GridLength(64d, GridUnitType.Pixel)),
                    new RowDefinition(new GridLength(736d, GridUnitType.Pixel))
                },
                Width = 1280d
            };

            var cabecalho = new VHeader
            {
                VButtonIconTwoForeground = new ImmutableSolidColorBrush(0xFFFC1D2Fu),
                VButtonNormalBackground = new ImmutableSolidColorBrush(0x00FFFFFFu),
                VButtonPressedBackground = new ImmutableSolidColorBrush(0x00FFFFFFu),
                VButtonSolribexHeight = 50d,
                VFirstText = StringsFertil.ConfigFertilMotorEletricoTitulo,
                VHeaderBackground = new ImmutableSolidColorBrush(0xFF000000u),
                VIconsPartWidth = 264d,
                VIsFirstTextVisible = true,
                VIsSecondTextVisible = true,
                VTextsFontSize = 32d,
                VTextsFontWeight = FontWeight.Medium,
                VTextsForeground = new ImmutableSolidColorBrush(0xFF5DE4FFu),
                VTextsWidth = 767d,
                VerticalAlignment = VerticalAlignment.Top
            };
            Grid.SetRow(cabecalho, 0);
            cabecalho.Bind(VHeader.VButtonIconTwoProperty, new DynamicResourceExtension("nameSolribex"));
            grade.Children.Add(cabecalho);

            var conteudo = new StackPanel
            {
                Orientation = Orientation.Horizontal,
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Top,
                Margin = new Thickness(0d, 20d, 0d, 0d)
            };
            Grid.SetRow(conteudo, 1);

            conteudo.Children.Add(CriarColunaSelecao("manutencaoBtn.png", "Seção", "Secoes", "SecaoSelecionada"));
            conteudo.Children.Add(CriarColunaSelecao("icone_produto.png", "Produto", "Produtos", "ProdutoSelecionado"));

            var colunaParametros = new StackPanel();
            colunaParametros.Classes.Add("Coluna");
            colunaParametros.Classes.Add("Parametros");
            colunaParametros.Children.Add(CriarParametro(StringsFertil.ConfigFertilMotorEletricoProporcional, "Parametros.Proporcional", "Parametro"));
            colunaParametros.Children.Add(CriarParametroMetade(
                CriarParametro(StringsFertil.ConfigFertilMotorEletricoIntegralR, "Parametros.IntegralR", "Parametro", "Metade", "Esquerda"),
                CriarParametro(StringsFertil.ConfigFertilMotorEletricoIntegralF, "Parametros.IntegralF", "Parametro", "Metade", "Direita")));
            colunaParametros.Children.Add(CriarParametroMetade(
                CriarParametro(StringsFertil.ConfigFertilMotorEletricoDerivaR, "Parametros.DerivaR", "Parametro", "Metade", "Esquerda"),
                CriarParametro(StringsFertil.ConfigFertilMotorEletricoDerivaF, "Parametros.DerivaF", "Parametro", "Metade", "Direita")));
            colunaParametros.Children.Add(CriarParametro(StringsFertil.ConfigFertilMotorEletricoPulsosVolta, "Parametros.PulsosVolta", "Parametro"));
            colunaParametros.Children.Add(CriarParametro(StringsFertil.ConfigFertilMotorEletricoMinimoInicial, "Parametros.MinimoInicial", "Parametro"));
            conteudo.Children.Add(colunaParametros);

            grade.Children.Add(conteudo);

            var botaoSalvar = new VButton
            {
                Height = 72d,
                HorizontalAlignment = HorizontalAlignment.Right,
                Margin = new Thickness(0d, 22d, 48d, 48d),
                VCornerRadius = new CornerRadius(100d),
                VFontSize = 32d,
                VFontWeight = FontWeight.SemiBold,
                VNormalBackground = new ImmutableSolidColorBrush(0xFF5DE4FFu),
                VNormalForeground = new ImmutableSolidColorBrush(0xFF000000u),
                VPressedBackground = new ImmutableSolidColorBrush(0xFF43B6DBu),
                VPressedForeground = new ImmutableSolidColorBrush(0xFF000000u),
                VText = StringsFertil.Salvar,
                VTextHorizontalAlignment = HorizontalAlignment.Center,
                VTextVerticalAlignment = VerticalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Bottom,
                Width = 172d
            };
            botaoSalvar.Bind(Button.CommandProperty, new Binding("ComandoSalvar"));
            botaoSalvar.Bind(InputElement.IsEnabledProperty, new Binding("HabilitarSalvar"));
            Grid.SetRow(botaoSalvar, 1);
            grade.Children.Add(botaoSalvar);

            var botaoVoltar = new VButton
            {
                FontFamily = new FontFamily("Roboto"),
                Height = 72d,
                HorizontalAlignment = HorizontalAlignment.Left,
                Margin = new Thickness(48d, 0d, 0d, 48d),
                VBorderThickness = new Thickness(2d),
                VCornerRadius = new CornerRadius(100d),
                VFontSize = 32d,
                VFontWeight = FontWeight.SemiBold,
                VNormalBackground = new ImmutableSolidColorBrush(0xFF000000u),
                VNormalBorderBrush = new ImmutableSolidColorBrush(0xFF9DFDFFu),
                VNormalForeground = new ImmutableSolidColorBrush(0xFF9DFDFFu),
                VPressedBackground = new ImmutableSolidColorBrush(0xFF43B6DBu),
                VPressedForeground = new ImmutableSolidColorBrush(0xFF000000u),
                VText = StringsFertil.Voltar,
                VTextHorizontalAlignment = HorizontalAlignment.Center,
                VTextVerticalAlignment = VerticalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Bottom,
                Width = 172d
            };
            botaoVoltar.Bind(Button.CommandProperty, new Binding("ComandoVoltar"));
            Grid.SetRow(botaoVoltar, 1);
            grade.Children.Add(botaoVoltar);

            var avisoDesconectado = new Border
            {
                Background = new ImmutableSolidColorBrush(0xFFE20613u),
                CornerRadius = new CornerRadius(8d),
                Height = 110d,
                HorizontalAlignment = HorizontalAlignment.Center,
                IsVisible = false,
                Margin = new Thickness(0d, 100d, 0d, 0d),
                VerticalAlignment = VerticalAlignment.Top,
                Width = 480d,
                ZIndex = 2
            };
            Grid.SetRow(avisoDesconectado, 1);
            avisoDesconectado.Bind(Visual.IsVisibleProperty, new Binding("EletronicaDesconectada"));
            var textosAviso = new StackPanel
            {
                HorizontalAlignment = HorizontalAlignment.Left,
                Margin = new Thickness(20d),
                Spacing = 5d,
                VerticalAlignment = VerticalAlignment.Center
            };
            textosAviso.Children.Add(new TextBlock
            {
                FontSize = 26d,
                FontWeight = FontWeight.Bold,
                Foreground = new ImmutableSolidColorBrush(0xFFEFEFEFu),
                Text = "Eletrônica Desconectada",
                TextAlignment = TextAlignment.Left,
                VerticalAlignment = VerticalAlignment.Center
            });
            textosAviso.Children.Add(new TextBlock
            {
                FontSize = 24d,
                FontWeight = FontWeight.Normal,
                Foreground = new ImmutableSolidColorBrush(0xFFEFEFEFu),
                Text = "Verifique o equipamento",
                TextAlignment = TextAlignment.Left
            });
            avisoDesconectado.Child = textosAviso;
            grade.Children.Add(avisoDesconectado);

            var salvarPopUp = SalvarPopUp = new DialogHost
            {
                Background = new ImmutableSolidColorBrush(0x00FFFFFFu),
                ZIndex = 2,
                Name = "SalvarPopUp"
            };
            salvarPopUp.SetValue(DialogHost.DialogContentTemplateProperty, this.FindResource("PopUpSalvar"));
            Grid.SetRow(salvarPopUp, 0);
            Grid.SetRowSpan(salvarPopUp, 2);
            grade.Children.Add(salvarPopUp);

            Content = new Viewbox { Child = grade };

            var escopoNomes = new NameScope();
            escopoNomes.Register("SalvarPopUp", salvarPopUp);
            NameScope.SetNameScope(this, escopoNomes);
            escopoNomes.Complete();
        }

        /// <summary>
        /// Styles are added in code and matched by class names, so the strings here must match the
        /// Classes.Add calls exactly; a typo leaves the control unstyled without any error.
        /// </summary>
        private void AdicionarEstilos()
        {
            // Both selection columns and the parameter column carry "Coluna", so each gets a
            // height of 500, a top margin of 30 and 20 on either side, and a vertical stack. That
            // puts three columns of 350, 350 and 400 plus their side margins in the centred
            // content row.
            Styles.Add(new Style(x => x.OfType<StackPanel>().Class("Coluna"))
            {
                Setters =
                {
                    new Setter(Panel.BackgroundProperty, new ImmutableSolidColorBrush(0x00FFFFFFu)),
                    new Setter(Layoutable.WidthProperty, 350d),
                    new Setter(Layoutable.HeightProperty, 500d),
                    new Setter(Layoutable.MarginProperty, new Thickness(20d, 30d, 20d, 0d)),
                    new Setter(Layoutable.VerticalAlignmentProperty, VerticalAlignment.Top),
                    new Setter(StackPanel.OrientationProperty, Orientation.Vertical)
                }
            });

            // Placed after the generic "Coluna" style so the parameter column takes 400 wide
            // instead of 350. Both selectors match, and the more specific one wins.
            Styles.Add(new Style(x => x.OfType<StackPanel>().Class("Coluna").Class("Parametros"))
            {
                Setters =
                {
                    new Setter(Layoutable.WidthProperty, 400d)
                }
            });

            // The class "IconeProdutoMotor" is shared by a column's Border, Image and TextBlock.
            // Each of the three styles is scoped by control type, so a control takes only the
            // setters written for its own type.
            Styles.Add(new Style(x => x.OfType<Border>().Class("IconeProdutoMotor"))
            {
                Setters =
                {
                    new Setter(Layoutable.HeightProperty, 390d),
                    new Setter(Layoutable.WidthProperty, 330d),
                    new Setter(Layoutable.MarginProperty, new Thickness(0d)),
                    new Setter(Border.BorderBrushProperty, new ImmutableSolidColorBrush(0xFF5DE4FFu)),
                    new Setter(Border.BorderThicknessProperty, new Thickness(5d)),
                    new Setter(Border.CornerRadiusProperty, new CornerRadius(10d)),
                    new Setter(Border.BackgroundProperty, new ImmutableSolidColorBrush(0x8000576Fu)),
                    new Setter(Layoutable.VerticalAlignmentProperty, VerticalAlignment.Center),
                    new Setter(Layoutable.HorizontalAlignmentProperty, HorizontalAlignment.Center)
                }
            });

            // Only the height is fixed here. Inside the 390-high frame, the icon uses 57 + 170 =
            // 227 of it, and the caption below then adds its own 40 top margin.
            Styles.Add(new Style(x => x.OfType<Image>().Class("IconeProdutoMotor"))
            {
                Setters =
                {
                    new Setter(Layoutable.HeightProperty, 170d),
                    new Setter(Layoutable.MarginProperty, new Thickness(0d, 57d, 0d, 0d)),
                    new Setter(Layoutable.VerticalAlignmentProperty, VerticalAlignment.Top)
                }
            });

            // The caption under the icon, centred in the frame, e.g. "Seção" or "Produto" as
            // passed to CriarColunaSelecao.
            Styles.Add(new Style(x => x.OfType<TextBlock>().Class("IconeProdutoMotor"))
            {
                Setters =
                {
                    new Setter(TextBlock.FontSizeProperty, 43d),
                    new Setter(Layoutable.HorizontalAlignmentProperty, HorizontalAlignment.Center),
                    new Setter(Layoutable.MarginProperty, new Thickness(0d, 40d, 0d, 0d))
                }
            });

            // The combo boxes hide their description text, unlike the parameter boxes, whose
            // "Parametro" style turns it on. The outer width of 350 equals the "Coluna" width, so
            // the box spans the whole column.
            Styles.Add(new Style(x => x.OfType<VComboBox>().Class("ProdutoMotor"))
            {
                Setters =
                {
                    new Setter(Layoutable.WidthProperty, 350d),
                    new Setter(TemplatedControl.CornerRadiusProperty, new CornerRadius(10d)),
                    new Setter(TemplatedControl.FontSizeProperty, 32d),
                    new Setter(Layoutable.MarginProperty, new Thickness(0d, 40d, 0d, 0d)),
                    new Setter(VComboBox.VIsDescriptionVisibleProperty, false),
                    new Setter(Layoutable.HorizontalAlignmentProperty, HorizontalAlignment.Center),
                    new Setter(ComboBox.HorizontalContentAlignmentProperty, HorizontalAlignment.Center)
                }
            });

            // Width 400 matches the parameter column. The "Metade" style below cuts this to 190 so
            // two boxes with 10 px margins on each side fit: 190+10+10+190 = 400.
            Styles.Add(new Style(x => x.OfType<FloatNumericNullTextBox>().Class("Parametro"))
            {
                Setters =
                {
                    new Setter(TextInputOptions.ContentTypeProperty, TextInputContentType.Number),
                    new Setter(TemplatedControl.BackgroundProperty, new ImmutableSolidColorBrush(0x00FFFFFFu)),
                    new Setter(Layoutable.MarginProperty, new Thickness(0d, 0d, 0d, 40d)),
                    new Setter(Layoutable.HorizontalAlignmentProperty, HorizontalAlignment.Left),
                    new Setter(TextBoxProperties.VBorderThicknessProperty, new Thickness(2d)),
                    new Setter(TextBoxProperties.VBorderThicknessFocusProperty, new Thickness(4d)),
                    new Setter(TextBoxProperties.VContentFontSizeProperty, 32d),
                    new Setter(TextBoxProperties.VContentFontWeightProperty, FontWeight.Normal),
                    new Setter(TextBoxProperties.VCornerRadiusProperty, new CornerRadius(8d)),
                    new Setter(TextBoxProperties.VDescriptionFontSizeProperty, 28d),
                    new Setter(TextBoxProperties.VDescriptionFontWeightProperty, FontWeight.Normal),
                    new Setter(TextBoxProperties.VHeightProperty, 67d),
                    new Setter(TextBoxProperties.VIsDescriptionVisibleProperty, true),
                    new Setter(TextBoxProperties.VTextBoxPaddingProperty, new Thickness(14d, 0d, 0d, 0d)),
                    new Setter(TextBoxProperties.VTextBoxTextAlignmentProperty, TextAlignment.Left),
                    new Setter(TextBoxProperties.VTextForegroundProperty, new ImmutableSolidColorBrush(0xFFFFFFFFu)),
                    new Setter(TextBoxProperties.VTextWatermarkProperty, ""),
                    new Setter(TextBoxProperties.VWidthProperty, 400d)
                }
            });

            // The paired row carries the 40 px bottom gap itself, because the half-width boxes get
            // their margin replaced by the left/right margins below and so lose the 40 px that
            // single boxes keep.
            Styles.Add(new Style(x => x.OfType<StackPanel>().Class("ParametroMetade"))
            {
                Setters =
                {
                    new Setter(Layoutable.MarginProperty, new Thickness(0d, 0d, 0d, 40d))
                }
            });

            // This only narrows the box; side placement comes from the "Esquerda"/"Direita"
            // styles, which set the whole Margin and so also clear the inherited bottom 40.
            Styles.Add(new Style(x => x.OfType<FloatNumericNullTextBox>().Class("Parametro").Class("Metade"))
            {
                Setters =
                {
                    new Setter(TextBoxProperties.VWidthProperty, 190d)
                }
            });

            // The left half keeps a margin of 10 on its right only. With the right half's 10 on
            // its left, the pair has 20 between them and no outer gaps.
            Styles.Add(new Style(x => x.OfType<FloatNumericNullTextBox>().Class("Parametro").Class("Metade").Class("Esquerda"))
            {
                Setters =
                {
                    new Setter(Layoutable.MarginProperty, new Thickness(0d, 0d, 10d, 0d))
                }
            });

            // Mirror of the left half: a margin of 10 on the left only and no bottom margin, since
            // the row carries the 40 gap.
            Styles.Add(new Style(x => x.OfType<FloatNumericNullTextBox>().Class("Parametro").Class("Metade").Class("Direita"))
            {
                Setters =
                {
                    new Setter(Layoutable.MarginProperty, new Thickness(10d, 0d, 0d, 0d))
                }
            });
        }

        /// <summary>
        /// Builds one selection column: a framed icon with caption above a combo box. caminhoItens
        /// and caminhoSelecionado are binding paths on the DataContext, so they must name its
        /// properties, such as "Secoes" and "SecaoSelecionada".
        /// </summary>
        private static StackPanel CriarColunaSelecao(string imagem, string texto, string caminhoItens, string caminhoSelecionado)
        {
            var coluna = new StackPanel();
            // This class gives the column its width of 350 and the shared column margins. The
            // parameter column adds "Parametros" on top of it to widen to 400.
            coluna.Classes.Add("Coluna");

            // The bitmap is decoded right away from the asset stream; a missing file fails
            // construction rather than showing a blank image.
            using var fluxo = AssetLoader.Open(new System.Uri(CaminhoAssets + imagem));
            // The using declaration keeps the asset stream open until the method returns, so it is
            // still open while the Bitmap is built from it.
            var icone = new Image
            {
                Source = new Bitmap(fluxo)
            };
            // The same class name goes on the image, the caption and the frame. Which style
            // applies is decided by the control's type.
            icone.Classes.Add("IconeProdutoMotor");

            var legenda = new TextBlock { Text = texto };
            legenda.Classes.Add("IconeProdutoMotor");

            // A vertical stack holds icon over caption, because a Border takes a single child.
            var conteudoBorda = new StackPanel { Orientation = Orientation.Vertical };
            conteudoBorda.Children.Add(icone);
            conteudoBorda.Children.Add(legenda);

            var borda = new Border { Child = conteudoBorda };
            borda.Classes.Add("IconeProdutoMotor");
            // The framed icon goes in first, so it sits above the combo box in the column's
            // vertical stack.
            coluna.Children.Add(borda);

            // The VWidth of 330 matches the 330 wide icon frame, while the "ProdutoMotor" style
            // sets the outer Width to 350 to fill the column.
            var selecao = new VComboBox
            {
                VWidth = 330d,
                VHeight = 70d,
                VContentFontSize = 32d
            };
            selecao.Classes.Add("ProdutoMotor");
            // The item list comes from the caller's path, e.g. "Produtos" for the product column.
            // If the path names no property of the DataContext, the combo box stays empty without
            // an error.
            selecao.Bind(ItemsControl.ItemsSourceProperty, new Binding(caminhoItens));
            // Uses the binding's default mode for SelectedItem. Selecting a section or product is
            // expected to push back to the model through that default rather than an explicit
            // TwoWay.
            selecao.Bind(SelectingItemsControl.SelectedItemProperty, new Binding(caminhoSelecionado));
            coluna.Children.Add(selecao);

            // The caller adds the columns in order to the horizontal content row: sections on the
            // left, then products, then the parameters.
            return coluna;
        }

        /// <summary>
        /// Places two half-width boxes side by side under one "ParametroMetade" row. Callers pass
        /// boxes that already carry the "Metade" and side classes.
        /// </summary>
        private static StackPanel CriarParametroMetade(FloatNumericNullTextBox esquerda, FloatNumericNullTextBox direita)
        {
            // Horizontal, so the two half-width boxes sit on one line inside the 400-wide
            // parameter column.
            var linha = new StackPanel { Orientation = Orientation.Horizontal };
            linha.Classes.Add("ParametroMetade");
            // Child order alone decides which box shows on the left. The "Esquerda" and "Direita"
            // classes only set the margins, so passing the boxes swapped would misplace the gaps.
            linha.Children.Add(esquerda);
            linha.Children.Add(direita);
            return linha;
        }

        /// <summary>
        /// Classes are applied before the binding so the styles keyed on "Parametro", "Metade" and
        /// side already match when the control is attached. An empty classes array leaves the box
        /// unstyled.
        /// </summary>
        private static FloatNumericNullTextBox CriarParametro(string descricao, string caminho, params string[] classes)
        {
            var parametro = new FloatNumericNullTextBox();
            // The classes are added in the order given. For example, ("Parametro", "Metade",
            // "Direita") matches the base box style, the 190 width and the right-side margin style
            // all at once.
            foreach (var classe in classes)
            {
                parametro.Classes.Add(classe);
            }
            // The description appears only because the "Parametro" style sets
            // VIsDescriptionVisible to true. It labels the box with the localised parameter name
            // passed in.
            parametro.VDescriptionText = descricao;
            // Two-way because the operator edits gains, pulses per turn and the initial minimum
            // here. The value is nullable, so a cleared box writes null back to the model's
            // parameter.
            parametro.Bind(FloatNumericNullTextBox.ValorNumericoProperty, new Binding(caminho) { Mode = BindingMode.TwoWay });
            // The caller puts the box into the parameter column directly, or passes it to
            // CriarParametroMetade for a paired row.
            return parametro;
        }
    }
}
