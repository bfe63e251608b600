/*
 * Builds in code the control tree of the Fertil volume test screen. It lays out a fixed 1280×800
 * grid scaled by a Viewbox, containing a header, four columns (product and motor selection, test
 * readings, current readings, desired weight), a progress bar, and Voltar, Iniciar and Parar
 * buttons. Four DialogHost popups sit over the whole grid. Every value binds to the view model by
 * property name, and TesteEmExecucao decides which controls are enabled. Named controls go into
 * one NameScope, which is attached to this control and completed at the end, so ElementName
 * bindings such as Iniciar opening PerigoPopUp can resolve.
 */
using System;

using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Documents;
using Avalonia.Controls.Primitives;
using Avalonia.Controls.Templates;
using Avalonia.Data;
using Avalonia.Input.TextInput;
using Avalonia.Layout;
using Avalonia.Markup.Xaml.MarkupExtensions;
using Avalonia.Media;
using Avalonia.Media.Immutable;

using Solribex.Apresentacao.Avalonia.Buttons;
using Solribex.Apresentacao.Avalonia.Cards;
using Solribex.Apresentacao.Avalonia.Headers;
using Solribex.Apresentacao.Avalonia.Inputs;
using Solribex.Apresentacao.Avalonia.Inputs.TextBoxTypes.NumericNullTextBoxes;
using Solribex.Apresentacao.Avalonia.PopUp.DialogHostComp;
using Solribex.Apresentacao.Avalonia.Preview;
using Solribex.Apresentacao.Avalonia.ProgressBars;

using Solribex.Maquina.Controladores.ModeloAplicacao;
using Solribex.Maquina.Controladores.ModeloAplicacao.Fertil.Resources;
using Solribex.Maquina.Controladores.ModeloAplicacao.Fertil;
using Solribex.Maquina.Mensagens.ModuloControlador.TiposControlador.Dados;

namespace Solribex.Maquina.Controladores.Apresentacao.Fertil.Configuracao.ModuloGeral;

public partial class ApresentacaoTesteVolume : UserControl<ModeloApresentacaoTesteVolume, IdentidadeTipoControlador, Void>
{
    /// <summary>
    /// The resources are added first because CriarPopUp reads them back with FindResource; adding
    /// them after the popups would leave those popups without content templates. The grid rows
    /// 64+495+87+154 add up to its 800 height.
    /// </summary>
    private void InitializeComponent()
    {
        var nomes = new NameScope();

        Resources.Add("Warning", CriarWarning());
        Resources.Add("IconePesoDesejado", CriarIconePesoDesejado());
        Resources.Add("PopUpPerigo", CriarPopUpPerigo());
        Resources.Add("PopUpAtencaoVolume", CriarPopUpAtencaoVolume());
        Resources.Add("PopUpFinalizado", CriarPopUpFinalizado());
        Resources.Add("PopUpSalvarTeste", CriarPopUpSalvarTeste());

        var grade = new Grid
        {
            Background = new ImmutableSolidColorBrush(0xFF040404),
            Height = 800,
            RowDefinitions = new RowDefinitions("64,495,87,154"),
            Width = 1280
        };

        var barraStatus = new VHeader
        {
            VButtonIconTwoForeground = new ImmutableSolidColorBrush(0xFFFC1D2F),
            VButtonNormalBackground = new ImmutableSolidColorBrush(0x00FFFFFF),
            VButtonPressedBackground = new ImmutableSolidColorBrush(0x00FFFFFF),
            VButtonSolribexHeight = 50,
            VFirstText = StringsFertil.TesteDeVolume,
            VHeaderBackground = new ImmutableSolidColorBrush(0xFF000000),
            VIconsPartWidth = 264,
            VIsFirstTextVisible = true,
            VIsSecondTextVisible = false,
            VTextsFontSize = 32,
            VTextsFontWeight = FontWeight.Medium,
            VTextsForeground = new ImmutableSolidColorBrush(0xFF5DE4FF),
            VTextsWidth = 767,
            VerticalAlignment = VerticalAlignment.Top,
            Name = "BarraStatus"
        };
        Grid.SetRow(barraStatus, 0);
        barraStatus.Bind(VHeader.VButtonIconTwoProperty, new DynamicResourceExtension("nameSolribex"));
        nomes.Register("BarraStatus", barraStatus);
        grade.Children.Add(barraStatus);

        var painelPrincipal = new StackPanel
        {
            HorizontalAlignment = HorizontalAlignment.Center,
            Margin = new Thickness(0, 24.5, 0, 0),
            Orientation = Orientation.Horizontal,
            Spacing = 54,
            VerticalAlignment = VerticalAlignment.Top
        };
        Grid.SetRow(painelPrincipal, 1);
        grade.Children.Add(painelPrincipal);

        var colunaSelecao = CriarColuna();
        colunaSelecao.Children.Add(CriarMoldura(0, CriarPainelRotulos(StringsFertil.OProduto)));
        colunaSelecao.Children.Add(CriarSeletor("Produtos", "ProdutoSelecionado"));
        colunaSelecao.Children.Add(CriarMoldura(32, CriarPainelRotulos(StringsFertil.OMotor)));
        colunaSelecao.Children.Add(CriarSeletor("Motores", "MotorSelecionado"));
        painelPrincipal.Children.Add(colunaSelecao);

        var colunaTeste = CriarColuna();
        colunaTeste.Children.Add(CriarMoldura(0, CriarPainelTitulo(CriarTitulo(StringsFertil.RPMTesteMotor, double.NaN))));
        colunaTeste.Children.Add(CriarValor(new Binding("RpmTeste") { StringFormat = "{0:F0}", Mode = BindingMode.OneWay }));
        colunaTeste.Children.Add(CriarMoldura(32, CriarTitulo(StringsFertil.TempoEstimadoCalibracao, 230)));
        colunaTeste.Children.Add(CriarValor(new Binding("TempoEstimado") { StringFormat = "{0:F0}" }));
        painelPrincipal.Children.Add(colunaTeste);

        var colunaAtual = CriarColuna();
        colunaAtual.Children.Add(CriarMoldura(0, CriarPainelTitulo(CriarTitulo(StringsFertil.RPMATual, 190))));
        colunaAtual.Children.Add(CriarValor(new Binding("RpmAtual") { StringFormat = "{0:F0}" }));
        colunaAtual.Children.Add(CriarMoldura(32, CriarTitulo(StringsFertil.CalibracaoAtualKg, double.NaN)));
        colunaAtual.Children.Add(CriarValor(new Binding("CalibracaoAtual") { StringFormat = "{0:F2}" }));
        painelPrincipal.Children.Add(colunaAtual);

        var colunaPeso = CriarColuna();
        var cartaoPeso = new SimpleInfoCard
        {
            FirstText = StringsFertil.Peso,
            FirstTextFontSize = 36,
            FirstTextFontWeight = FontWeight.Bold,
            IconHeight = 93,
            IconWidth = 134,
            IsIconVisible = true,
            IsImageVisible = false,
            Margin = new Thickness(0, 0, 0, 24),
            SecondText = StringsFertil.DesejadoKg,
            SecondTextFontSize = 30,
            SecondTextFontWeight = FontWeight.Bold
        };
        cartaoPeso.Bind(SimpleInfoCard.CardIconProperty, new DynamicResourceExtension("IconePesoDesejado"));
        colunaPeso.Children.Add(cartaoPeso);

        var pesoDesejado = new FloatNumericNullTextBox
        {
            VBorderThickness = new Thickness(4),
            VBorderThicknessFocus = new Thickness(4),
            VContentFontSize = 34,
            VContentFontWeight = FontWeight.SemiBold,
            VCornerRadius = new CornerRadius(14),
            VHeight = 67,
            VIsDescriptionVisible = false,
            VTextBoxPadding = new Thickness(0),
            VTextBoxTextAlignment = TextAlignment.Center,
            VTextWatermark = "0",
            VWidth = 238
        };
        pesoDesejado.Bind(IsEnabledProperty, new Binding("!TesteEmExecucao"));
        TextInputOptions.SetContentType(pesoDesejado, TextInputContentType.Number);
        pesoDesejado.Bind(FloatNumericNullTextBox.ValorNumericoProperty, new Binding("PesoDesejado"));
        colunaPeso.Children.Add(pesoDesejado);
        painelPrincipal.Children.Add(colunaPeso);

        var progressBar = new VProgressBar
        {
            Background = new ImmutableSolidColorBrush(0x00FFFFFF),
            BorderBrush = new ImmutableSolidColorBrush(0xFF5DE4FF),
            BorderThickness = new Thickness(1),
            CornerRadius = new CornerRadius(100),
            Foreground = new ImmutableSolidColorBrush(0xFF5DE4FF),
            Height = 32,
            HorizontalAlignment = HorizontalAlignment.Stretch,
            Minimum = 0,
            VerticalAlignment = VerticalAlignment.Center,
            Width = 1144,
            Name = "ProgressBar"
        };
        Grid.SetRow(progressBar, 2);
        progressBar.Bind(RangeBase.MaximumProperty, new Binding("ProgressoMaximo"));
        progressBar.Bind(RangeBase.ValueProperty, new Binding("Progresso"));
        nomes.Register("ProgressBar", progressBar);
        grade.Children.Add(progressBar);

        var pararButton = new VButton
        {
            Height = 70,
            HorizontalAlignment = HorizontalAlignment.Right,
            Margin = new Thickness(10, 0, 250, 48),
            VCornerRadius = new CornerRadius(100),
            VFontSize = 32,
            VFontWeight = FontWeight.SemiBold,
            VNormalBackground = new ImmutableSolidColorBrush(0xFF5DE4FF),
            VNormalForeground = new ImmutableSolidColorBrush(0xFF000000),
            VPressedBackground = new ImmutableSolidColorBrush(0xFF43B6DB),
            VPressedForeground = new ImmutableSolidColorBrush(0xFF000000),
            VText = StringsFertil.Parar,
            VTextHorizontalAlignment = HorizontalAlignment.Center,
            VTextVerticalAlignment = VerticalAlignment.Center,
            VerticalAlignment = VerticalAlignment.Bottom,
            Width = 172,
            Name = "PararButton"
        };
        pararButton.Click += PararTeste_Click;
        Grid.SetRow(pararButton, 3);
        pararButton.Bind(IsEnabledProperty, new Binding("TesteEmExecucao"));
        nomes.Register("PararButton", pararButton);
        grade.Children.Add(pararButton);

        var iniciarButton = new VButton
        {
            Height = 70,
            HorizontalAlignment = HorizontalAlignment.Right,
            Margin = new Thickness(0, 0, 48, 48),
            VCornerRadius = new CornerRadius(100),
            VFontSize = 32,
            VFontWeight = FontWeight.SemiBold,
            VNormalBackground = new ImmutableSolidColorBrush(0xFF5DE4FF),
            VNormalForeground = new ImmutableSolidColorBrush(0xFF000000),
            VPressedBackground = new ImmutableSolidColorBrush(0xFF43B6DB),
            VPressedForeground = new ImmutableSolidColorBrush(0xFF000000),
            VText = StringsFertil.Iniciar,
            VTextHorizontalAlignment = HorizontalAlignment.Center,
            VTextVerticalAlignment = VerticalAlignment.Center,
            VerticalAlignment = VerticalAlignment.Bottom,
            Width = 172,
            Name = "IniciarButton"
        };
        iniciarButton.Bind(Button.CommandProperty, new Binding("OpenDialogCommand")
        {
            ElementName = "PerigoPopUp",
            NameScope = new WeakReference<INameScope>(nomes)
        });
        Grid.SetRow(iniciarButton, 3);
        iniciarButton.Bind(IsEnabledProperty, new Binding("!TesteEmExecucao"));
        nomes.Register("IniciarButton", iniciarButton);
        grade.Children.Add(iniciarButton);

        var voltarButton = new VButton
        {
            FontFamily = new FontFamily("Roboto"),
            Height = 70,
            HorizontalAlignment = HorizontalAlignment.Left,
            Margin = new Thickness(48, 0, 0, 48),
            VBorderThickness = new Thickness(2),
            VCornerRadius = new CornerRadius(100),
            VFontSize = 32,
            VFontWeight = FontWeight.SemiBold,
            VNormalBackground = new ImmutableSolidColorBrush(0x00FFFFFF),
            VNormalBorderBrush = new ImmutableSolidColorBrush(0xFF9DFDFF),
            VNormalForeground = new ImmutableSolidColorBrush(0xFF9DFDFF),
            VPressedBackground = new ImmutableSolidColorBrush(0xFF43B6DB),
            VPressedForeground = new ImmutableSolidColorBrush(0xFF000000),
            VText = StringsFertil.Voltar,
            VTextHorizontalAlignment = HorizontalAlignment.Center,
            VTextVerticalAlignment = VerticalAlignment.Center,
            VerticalAlignment = VerticalAlignment.Bottom,
            Width = 172
        };
        voltarButton.Bind(Button.CommandProperty, new Binding("VoltarCommand"));
        Grid.SetRow(voltarButton, 3);
        voltarButton.Bind(IsEnabledProperty, new Binding("!TesteEmExecucao"));
        grade.Children.Add(voltarButton);

        grade.Children.Add(CriarPopUp(nomes, "PerigoPopUp", "PopUpPerigo", null));
        grade.Children.Add(CriarPopUp(nomes, "IniciarTestePopup", "PopUpAtencaoVolume", "IniciarTestePopup"));
        grade.Children.Add(CriarPopUp(nomes, "FinalizadoPopUp", "PopUpFinalizado", null));
        grade.Children.Add(CriarPopUp(nomes, "SalvarTestePopUp", "PopUpSalvarTeste", null));

        Content = new Viewbox { Child = grade };

        NameScope.SetNameScope(this, nomes);
        nomes.Complete();
    }

    private static StackPanel CriarColuna() => new StackPanel
    {
        HorizontalAlignment = HorizontalAlignment.Center,
        VerticalAlignment = VerticalAlignment.Center
    };

    /// <summary>
    /// margemSuperior is 0 for the first box of a column and 32 for the second, which separates it
    /// from the value or selector above. The 248 width matches the selectors' VWidth.
    /// </summary>
    private static Border CriarMoldura(double margemSuperior, Control conteudo) => new Border
    {
        Background = new ImmutableSolidColorBrush(0x8000576F),
        BorderBrush = new ImmutableSolidColorBrush(0xFF5DE4FF),
        BorderThickness = new Thickness(3),
        CornerRadius = new CornerRadius(16),
        Height = 112,
        Margin = new Thickness(0, margemSuperior, 0, 24),
        Width = 248,
        Child = conteudo
    };

    /// <summary>
    /// Stacks two bold lines, Selecione above the given text, for example Selecione over OProduto.
    /// </summary>
    private static StackPanel CriarPainelRotulos(string segundoTexto)
    {
        var painel = new StackPanel { VerticalAlignment = VerticalAlignment.Center };
        painel.Children.Add(CriarRotulo(StringsFertil.Selecione));
        painel.Children.Add(CriarRotulo(segundoTexto));
        return painel;
    }

    private static Label CriarRotulo(string texto) => new Label
    {
        Content = texto,
        FontSize = 30,
        FontWeight = FontWeight.Bold,
        Foreground = new ImmutableSolidColorBrush(0xFFFFFFFF),
        HorizontalAlignment = HorizontalAlignment.Center,
        VerticalAlignment = VerticalAlignment.Center
    };

    /// <summary>
    /// Wraps a single title in a vertically centred panel; only the first box of the test and
    /// current columns uses it.
    /// </summary>
    private static StackPanel CriarPainelTitulo(TextBlock titulo)
    {
        var painel = new StackPanel { VerticalAlignment = VerticalAlignment.Center };
        painel.Children.Add(titulo);
        return painel;
    }

    /// <summary>
    /// A largura of double.NaN leaves the width automatic. A number such as 230 or 190 fixes the
    /// width, so a long title wraps onto more lines inside the 112-high box.
    /// </summary>
    private static TextBlock CriarTitulo(string texto, double largura) => new TextBlock
    {
        FontSize = 32,
        FontWeight = FontWeight.SemiBold,
        Foreground = new ImmutableSolidColorBrush(0xFFFFFFFF),
        HorizontalAlignment = HorizontalAlignment.Center,
        Margin = new Thickness(0),
        Padding = new Thickness(0),
        Text = texto,
        TextAlignment = TextAlignment.Center,
        TextWrapping = TextWrapping.Wrap,
        VerticalAlignment = VerticalAlignment.Center,
        Width = largura
    };

    /// <summary>
    /// The binding brings its own format, so the same builder shows F0 values (1234.6 as "1235")
    /// and the F2 calibration (12.345 as "12.35").
    /// </summary>
    private static TextBlock CriarValor(Binding valor)
    {
        var texto = new TextBlock
        {
            FontSize = 32,
            FontWeight = FontWeight.Bold,
            Foreground = new ImmutableSolidColorBrush(0xFFFFFFFF),
            Height = 55,
            HorizontalAlignment = HorizontalAlignment.Center,
            TextAlignment = TextAlignment.Center,
            VerticalAlignment = VerticalAlignment.Center
        };
        texto.Bind(TextBlock.TextProperty, valor);
        return texto;
    }

    private static VComboBox CriarSeletor(string itens, string selecionado)
    {
        var seletor = new VComboBox
        {
            CornerRadius = new CornerRadius(14),
            FontSize = 32,
            HorizontalAlignment = HorizontalAlignment.Stretch,
            VContentFontSize = 32,
            VHeight = 55,
            VIsDescriptionVisible = false,
            VWidth = 248
        };
        // Selectors lock while a test runs, as do the weight box, Iniciar and Voltar. Parar binds
        // TesteEmExecucao without the negation, so during a test it is the only one of these left
        // enabled.
        seletor.Bind(IsEnabledProperty, new Binding("!TesteEmExecucao"));
        // itens and selecionado are view-model property names, passed in pairs such as Produtos
        // and ProdutoSelecionado, or Motores and MotorSelecionado.
        seletor.Bind(ItemsControl.ItemsSourceProperty, new Binding(itens));
        seletor.Bind(SelectingItemsControl.SelectedItemProperty, new Binding(selecionado));
        return seletor;
    }

    private DialogHost CriarPopUp(NameScope nomes, string nome, string recurso, string? identificador)
    {
        var popUp = new DialogHost
        {
            Background = new ImmutableSolidColorBrush(0x00FFFFFF),
            ZIndex = 1,
            Name = nome
        };
        // recurso is the key InitializeComponent used when it filled Resources, for example
        // PopUpPerigo for PerigoPopUp.
        popUp.SetValue(DialogHost.DialogContentTemplateProperty, this.FindResource(recurso));
        // Row 0 with a span of 4 covers every row of the grid, and ZIndex 1 keeps the popup above
        // the other children.
        Grid.SetRow(popUp, 0);
        Grid.SetRowSpan(popUp, 4);
        // Only IniciarTestePopup passes an identifier, equal to its name; the other three popups
        // leave Identifier unset.
        if (identificador != null)
        {
            popUp.Identifier = identificador;
        }
        // Registering in the shared scope is what lets ElementName bindings reach the popup, for
        // example Iniciar's OpenDialogCommand on PerigoPopUp and the attention buttons'
        // CloseDialogCommand on IniciarTestePopup.
        nomes.Register(nome, popUp);
        return popUp;
    }

    /// <summary>
    /// The warning sign the danger popup shows on each side of its title.
    /// </summary>
    private static Geometry CriarWarning() => StreamGeometry.Parse("M934.633 383.191l-350.262-606.299c-26.051-45.147-71.453-71.453-123.801-71.453s-97.751 26.305-123.801 71.453l-350.262 606.299c-26.305 45.147-26.305 97.751 0 142.898s71.453 71.453 123.801 71.453h701.012c52.348 0 97.751-26.305 123.801-71.453 26.051-45.147 26.051-97.751 0-142.898v0zM454.148 288.406h115.697v347.646h-115.697v-347.646zM512 862.896c-40.754 0-73.734-32.98-73.734-73.734s32.98-73.734 73.734-73.734c40.754 0 73.734 32.98 73.734 73.734s-32.98 73.734-73.734 73.734z");

    /// <summary>
    /// The desired weight's icon is missing art: a blank placeholder.
    /// </summary>
    private static Geometry CriarIconePesoDesejado() => new StreamGeometry();

    /// <summary>
    /// The attention popup: Cancelar only closes it; Testar starts the test and closes it.
    /// </summary>
    private IDataTemplate CriarPopUpAtencaoVolume() =>
        new FuncDataTemplate<object>((_, _) => CriarConteudoAtencaoVolume());

    private Control CriarConteudoAtencaoVolume()
    {
        // The title is built from inlines: the localized text, a space and "!".
        var titulo = new TextBlock
        {
            FontSize = 38,
            FontWeight = FontWeight.Bold,
            Foreground = new ImmutableSolidColorBrush(0xFFFFFFFF),
            HorizontalAlignment = HorizontalAlignment.Center,
            Margin = new Thickness(0, 0, 0, 24),
            Inlines = new InlineCollection { new Run(StringsFertil.PopUpAtencaoVolumeTitle), " ", new Run("!") }
        };

        // A LineBreak splits the message into its two localized parts, centred one above the
        // other.
        var texto = new TextBlock
        {
            FontSize = 32,
            Foreground = new ImmutableSolidColorBrush(0xFFFFFFFF),
            HorizontalAlignment = HorizontalAlignment.Center,
            Margin = new Thickness(0, 0, 0, 36.5),
            TextAlignment = TextAlignment.Center,
            Inlines = new InlineCollection
            {
                new Run(StringsFertil.PopUpAtencaoVolumeText1),
                new LineBreak(),
                new Run(StringsFertil.PopUpAtencaoVolumeText2)
            }
        };

        var botoes = new StackPanel
        {
            HorizontalAlignment = HorizontalAlignment.Center,
            Margin = new Thickness(0, 10, 0, 0),
            Orientation = Orientation.Horizontal
        };
        var cancelar = CriarBotaoAtencao(StringsFertil.PopUpAtencaoVolumeBotaoCancelar, 0xFFEFEFEF);
        // The 32 right margin separates the two 350-wide buttons in the horizontal row.
        cancelar.Margin = new Thickness(0, 0, 32, 0);
        botoes.Children.Add(cancelar);
        var testar = CriarBotaoAtencao(StringsFertil.PopUpAtencaoVolumeBotaoTestar, 0xFF5DE4FF);
        // Besides the close command bound in CriarBotaoAtencao, Testar also runs
        // IniciarTesteVolume_Click.
        testar.Click += IniciarTesteVolume_Click;
        botoes.Children.Add(testar);

        // The fixed 860×329 size holds the title, the message and the button row, stacked and
        // centred vertically.
        var borda = new Border
        {
            Background = new ImmutableSolidColorBrush(0xFF101010),
            CornerRadius = new CornerRadius(12),
            Height = 329,
            Width = 860,
            ZIndex = 1,
            Child = new StackPanel
            {
                VerticalAlignment = VerticalAlignment.Center,
                Children = { titulo, texto, botoes }
            }
        };
        Grid.SetRowSpan(borda, 4);
        return borda;
    }

    /// <summary>
    /// Both buttons close the popup through its CloseDialogCommand, found by name in this view.
    /// </summary>
    private VButton CriarBotaoAtencao(string texto, uint fundo)
    {
        var botao = new VButton
        {
            Height = 70,
            VCornerRadius = new CornerRadius(8),
            VFontSize = 32,
            VNormalBackground = new ImmutableSolidColorBrush(fundo),
            VNormalForeground = new ImmutableSolidColorBrush(0xFF000000),
            VPressedBackground = new ImmutableSolidColorBrush(0xFF43B6DB),
            VPressedForeground = new ImmutableSolidColorBrush(0xFF000000),
            VText = texto,
            VTextHorizontalAlignment = HorizontalAlignment.Center,
            VTextVerticalAlignment = VerticalAlignment.Center,
            Width = 350
        };
        // The scope is read from this control, and InitializeComponent attaches it only at its
        // end. This button is built inside the template's lambda, which runs when the popup shows
        // its content, so the scope is already in place and the name IniciarTestePopup resolves.
        botao.Bind(Button.CommandProperty, new Binding("CloseDialogCommand")
        {
            ElementName = "IniciarTestePopup",
            NameScope = new WeakReference<INameScope>(NameScope.GetNameScope(this))
        });
        return botao;
    }
}
