/*
 * Builds this view's visual tree in code on a fixed 1280×800 grid. A Viewbox scales the grid to
 * the space the control gets. The speed text and the - and + buttons bind to VelocidadeSimulada
 * and AlterarVelocidadeCommand on the view's DataContext. The section buttons come from Secoes,
 * passed through TakeItemsConverter with SecoesVisiveis as the parameter, and each one reports
 * clicks to Button_OnClick. Voltar binds to VoltarCommand.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Templates;
using Avalonia.Data;
using Avalonia.Interactivity;
using Avalonia.Layout;
using Avalonia.Media;
using Avalonia.Media.Immutable;
using Solribex.Apresentacao.Avalonia;
using Solribex.Apresentacao.Avalonia.Buttons;
using Solribex.Apresentacao.Avalonia.Preview;
using Solribex.Maquina.Controladores.Apresentacao.Fertil.Configuracao.Converters;
using Solribex.Maquina.Controladores.ModeloAplicacao.Fertil;
using Solribex.Maquina.Mensagens.ModuloControlador.TiposControlador.Dados;

namespace Solribex.Maquina.Controladores.Apresentacao.Fertil.Configuracao.ModuloGeral;

public partial class ApresentacaoVelocidadeSimulada : UserControl<
  ModeloApresentacaoVelocidadeSimulada,
  IdentidadeTipoControlador, Void>
{
  /// <summary>
  /// How many section buttons the row holds.
  /// </summary>
  private const int SecoesVisiveis = 14;

  /// <summary>
  /// The simulated speed between its - and + buttons, under it the row of sections, one status
  /// button each, and Voltar at the bottom left.
  /// </summary>
  private void InitializeComponent()
  {
    // A resource under the same key as on the work screen; this view shows no deviation to colour.
    Resources["ConvertFloatToColor"] = CriarConversorCor();

    var grade = new Grid
    {
      Background = new ImmutableSolidColorBrush(0xFF040404u),
      Height = 800d,
      Width = 1280d
    };

    var conteudo = new StackPanel
    {
      HorizontalAlignment = HorizontalAlignment.Center,
      Margin = new Thickness(0d, 120d, 0d, 0d),
      Spacing = 80d,
      VerticalAlignment = VerticalAlignment.Top
    };

    var velocidade = new StackPanel
    {
      HorizontalAlignment = HorizontalAlignment.Center,
      Orientation = Orientation.Horizontal,
      Spacing = 64d
    };
    velocidade.Children.Add(CriarBotaoVelocidade("-", "-1"));
    var trator = new StackPanel { Width = 260d };
    trator.Children.Add(new PathIcon
    {
      Data = CriarIconeTrator(),
      Foreground = new ImmutableSolidColorBrush(0xFF5DE4FFu),
      Height = 120d,
      Width = 120d
    });
    var textoVelocidade = new TextBlock
    {
      FontSize = 48d,
      FontWeight = FontWeight.SemiBold,
      Foreground = new ImmutableSolidColorBrush(0xFFFFFFFFu),
      HorizontalAlignment = HorizontalAlignment.Center
    };
    textoVelocidade.Bind(TextBlock.TextProperty, new Binding("VelocidadeSimulada") { StringFormat = "{0:F0} km/h" });
    trator.Children.Add(textoVelocidade);
    velocidade.Children.Add(trator);
    velocidade.Children.Add(CriarBotaoVelocidade("+", "1"));
    conteudo.Children.Add(velocidade);

    var secoes = new StackPanel
    {
      HorizontalAlignment = HorizontalAlignment.Center,
      Orientation = Orientation.Horizontal,
      Spacing = 20d
    };
    secoes.Children.Add(new PathIcon
    {
      Data = CriarIconeAlternar(),
      Foreground = new ImmutableSolidColorBrush(0xFF9DFDFFu),
      Height = 70d,
      Width = 70d
    });
    var botoesSecoes = new ItemsControl
    {
      ItemsPanel = new FuncTemplate<Panel?>(CriarPainelItens),
      ItemTemplate = new FuncDataTemplate<Utils.SecoesSimulacao>((_, _) => CriarBotaoStatus())
    };
    botoesSecoes.Bind(ItemsControl.ItemsSourceProperty, new Binding("Secoes")
    {
      Converter = CriarConversorItens(),
      ConverterParameter = SecoesVisiveis
    });
    secoes.Children.Add(botoesSecoes);
    conteudo.Children.Add(secoes);
    grade.Children.Add(conteudo);

    var botaoVoltar = new VButton
    {
      Height = 72d,
      HorizontalAlignment = HorizontalAlignment.Left,
      Margin = new Thickness(48d, 0d, 0d, 48d),
      VBorderThickness = new Thickness(2d),
      VCornerRadius = new CornerRadius(100d),
      VFontSize = 32d,
      VFontWeight = FontWeight.SemiBold,
      VNormalBackground = new ImmutableSolidColorBrush(0x00FFFFFFu),
      VNormalBorderBrush = new ImmutableSolidColorBrush(0xFF43B6DBu),
      VNormalForeground = new ImmutableSolidColorBrush(0xFF43B6DBu),
      VPressedBackground = new ImmutableSolidColorBrush(0xFF43B6DBu),
      VPressedForeground = new ImmutableSolidColorBrush(0xFF000000u),
      VText = Assets.LanguageResourcesControladorFertil.Voltar,
      VerticalAlignment = VerticalAlignment.Bottom,
      Width = 172d
    };
    botaoVoltar.Bind(Button.CommandProperty, new Binding("VoltarCommand"));
    grade.Children.Add(botaoVoltar);

    Content = new Viewbox { Child = grade };
  }

  /// <summary>
  /// A round - or + button; the step goes to the model as its command's parameter.
  /// </summary>
  private static VButton CriarBotaoVelocidade(string texto, string passo)
  {
    // CommandParameter is the string "-1" or "1", not a number, so the command receives the step
    // as text.
    var botao = new VButton
    {
      CommandParameter = passo,
      Height = 90d,
      VCornerRadius = new CornerRadius(100d),
      VFontSize = 56d,
      VFontWeight = FontWeight.SemiBold,
      VNormalBackground = new ImmutableSolidColorBrush(0xFF5DE4FFu),
      VNormalForeground = new ImmutableSolidColorBrush(0xFF000000u),
      VPressedBackground = new ImmutableSolidColorBrush(0xFF43B6DBu),
      VPressedForeground = new ImmutableSolidColorBrush(0xFF000000u),
      VText = texto,
      VTextMargin = new Thickness(0d, 0d, 0d, 12d),
      VerticalAlignment = VerticalAlignment.Center,
      Width = 90d
    };
    // Both buttons bind the same command on the inherited DataContext and differ only in their
    // parameter. Pressing + sends "1" to AlterarVelocidadeCommand.
    botao.Bind(Button.CommandProperty, new Binding("AlterarVelocidadeCommand"));
    return botao;
  }

  private static StreamGeometry CriarIconeTrator()
  {
    // Parse builds a new geometry on each call, so each PathIcon gets its own instance.
    return StreamGeometry.Parse("M29 25C29 21.7188 31.625 19 35 19H44.9375C47.375 19 49.625 20.5 50.4688 22.8438L54.9688 34H65V30.9062C65 28.5625 65.4688 26.2188 66.5 24.1562L66.7812 23.6875C67.5312 22.1875 69.3125 21.625 70.8125 22.375C72.3125 23.125 72.875 24.9062 72.125 26.4062L71.9375 26.875C71.2812 28.0938 71 29.5 71 30.9062V34H76.25C78.3125 34 80 35.6875 80 37.75V42.0625C80 43.5625 79.1562 45.0625 77.8438 45.9062L73.8125 48.4375C72.4062 47.875 71 47.5 69.5 47.5C65.75 47.5 62.4688 49.2812 60.4062 52H53C53 53.6875 51.5938 55 50 55H49.1562C49.0625 55.4688 48.875 55.9375 48.5938 56.4062L49.1562 56.875C50.375 58.0938 50.375 59.9688 49.1562 61.1875L47.0938 63.25C45.875 64.4688 44 64.4688 42.7812 63.25L42.3125 62.6875C41.8438 62.9688 41.375 63.1562 41 63.25V64C41 65.6875 39.5938 67 38 67H35C33.3125 67 32 65.6875 32 64V63.25C31.5312 63.1562 31.0625 62.9688 30.5938 62.6875L30.125 63.25C28.9062 64.4688 27.0312 64.4688 25.8125 63.25L23.75 61.1875C22.5312 59.9688 22.5312 58.0938 23.75 56.875L24.3125 56.4062C24.0312 55.9375 23.8438 55.4688 23.75 55H23C21.3125 55 20 53.6875 20 52V49C20 47.4062 21.3125 46 23 46H23.75C23.8438 45.625 24.0312 45.1562 24.3125 44.6875L23.75 44.2188C22.5312 43 22.5312 41.125 23.75 39.9062L25.8125 37.8438C26.6562 37 27.875 36.7188 29 37.0938V25ZM35 25V34H48.5L44.9375 25H35ZM36.5 43C32.2812 43 29 46.375 29 50.5C29 54.7188 32.2812 58 36.5 58C40.625 58 44 54.7188 44 50.5C44 46.375 40.625 43 36.5 43ZM61.25 58.75C61.25 56.0312 62.5625 53.5 64.7188 52C66.0312 51.0625 67.7188 50.5 69.5 50.5C69.6875 50.5 69.9688 50.5938 70.1562 50.5938C74.375 50.9688 77.75 54.5312 77.75 58.75C77.75 63.3438 74 67 69.5 67C64.9062 67 61.25 63.3438 61.25 58.75ZM69.5 61C70.7188 61 71.75 60.0625 71.75 58.75C71.75 57.5312 70.7188 56.5 69.5 56.5C68.1875 56.5 67.25 57.5312 67.25 58.75C67.25 60.0625 68.1875 61 69.5 61Z");
  }

  private static StreamGeometry CriarIconeAlternar()
  {
    // This icon sits at the start of the section row, at 70×70 like the status buttons beside it.
    return StreamGeometry.Parse("M25 10V30H5V20C5 14.5312 9.375 10 15 10H25ZM47.8125 50.4688C48.4375 49.6875 50 50.1562 50 51.25V55H58.75C59.375 55 60 54.5312 60 53.75V45H56.25C55 45 54.5312 43.75 55.3125 42.9688L61.5625 36.7188C62.0312 36.25 62.8125 36.25 63.2812 36.7188L69.5312 42.9688C70.3125 43.5938 69.8438 45 68.75 45H65V53.75C65 57.3438 62.1875 60 58.75 60H50V63.75C50 65 48.5938 65.4688 47.8125 64.6875L41.5625 58.4375C41.0938 57.9688 41.0938 57.1875 41.5625 56.7188L47.8125 50.4688ZM75 10C80.4688 10 85 14.5312 85 20V70C85 75.625 80.4688 80 75 80H15C9.375 80 5 75.625 5 70V35H22.5V72.5H75C76.25 72.5 77.5 71.4062 77.5 70V27.5H30V10H75Z");
  }

  private static ConvertFloatToColor CriarConversorCor()
  {
    // Each view builds its own converter instance, which InitializeComponent stores under the
    // ConvertFloatToColor resource key.
    return new ConvertFloatToColor();
  }

  private static TakeItemsConverter CriarConversorItens()
  {
    // InitializeComponent uses this converter on the Secoes binding and passes SecoesVisiveis, 14,
    // as its parameter.
    return new TakeItemsConverter();
  }

  private static Panel CriarPainelItens()
  {
    // The background is transparent rather than unset, so the whole panel takes pointer hits and
    // not only the buttons in it.
    return new StackPanel
    {
      Background = new ImmutableSolidColorBrush(0x00FFFFFFu),
      Orientation = Orientation.Horizontal,
      Spacing = 5
    };
  }

  private Control CriarBotaoStatus()
  {
    // The ItemTemplate calls this once per section item, so each item gets its own button whose
    // DataContext is that item.
    var botao = new VStatusButton();
    // The handler is registered for both Direct and Bubble routing, so it runs for clicks raised
    // on the button itself and for clicks that bubble up to it.
    botao.AddHandler(Button.ClickEvent, Button_OnClick, RoutingStrategies.Direct | RoutingStrategies.Bubble);
    botao.CornerRadius = new CornerRadius(8, 8, 8, 8);
    botao.FontWeight = FontWeight.ExtraBold;
    // The binding is OneWay, so the checked look follows the item's VIsChecked and a toggle on
    // screen never writes back to the item.
    botao.Bind(VStatusButton.VIsCheckedProperty, new Binding("VIsChecked") { Mode = BindingMode.OneWay });
    botao.Bind(VStatusButton.VTextProperty, new Binding("VText"));
    botao.VTemplateType = TemplateType.Image;
    botao.VTextFontSize = 28;
    botao.Height = 70;
    // This 70×70 size matches the row's leading icon, so all fourteen slots line up with it.
    botao.Width = 70;
    return botao;
  }
}
