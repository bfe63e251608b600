// Stand-in for the maker's control library: a button that shows an on/off state, a box filled
// green while checked and red while not, with its text on top. It draws only the image kind.
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Templates;
using Avalonia.Layout;
using Avalonia.Media;
using Avalonia.Media.Immutable;

namespace Solribex.Apresentacao.Avalonia.Buttons;

public class VStatusButton : Button
{
    public static readonly StyledProperty<bool> VIsCheckedProperty =
        AvaloniaProperty.Register<VStatusButton, bool>(nameof(VIsChecked));
    public static readonly StyledProperty<string?> VTextProperty =
        AvaloniaProperty.Register<VStatusButton, string?>(nameof(VText));
    public static readonly StyledProperty<double> VTextFontSizeProperty =
        AvaloniaProperty.Register<VStatusButton, double>(nameof(VTextFontSize), 16d);
    public static readonly StyledProperty<TemplateType> VTemplateTypeProperty =
        AvaloniaProperty.Register<VStatusButton, TemplateType>(nameof(VTemplateType));

    private static readonly IBrush Ligado = new ImmutableSolidColorBrush(0xFF76FD9Eu);
    private static readonly IBrush Desligado = new ImmutableSolidColorBrush(0xFFE20613u);

    private Border? _caixa;

    public VStatusButton()
    {
        Template = new FuncControlTemplate<VStatusButton>((botao, _) =>
        {
            _caixa = new Border
            {
                [!Border.CornerRadiusProperty] = botao[!CornerRadiusProperty],
                Child = new TextBlock
                {
                    [!TextBlock.TextProperty] = botao[!VTextProperty],
                    [!TextBlock.FontSizeProperty] = botao[!VTextFontSizeProperty],
                    [!TextBlock.FontWeightProperty] = botao[!FontWeightProperty],
                    Foreground = Brushes.Black,
                    HorizontalAlignment = HorizontalAlignment.Center,
                    VerticalAlignment = VerticalAlignment.Center
                }
            };
            Pintar();
            return _caixa;
        });
    }

    public bool VIsChecked { get => GetValue(VIsCheckedProperty); set => SetValue(VIsCheckedProperty, value); }
    public string? VText { get => GetValue(VTextProperty); set => SetValue(VTextProperty, value); }

    public double VTextFontSize
    {
        get => GetValue(VTextFontSizeProperty);
        set => SetValue(VTextFontSizeProperty, value);
    }

    public TemplateType VTemplateType
    {
        get => GetValue(VTemplateTypeProperty);
        set => SetValue(VTemplateTypeProperty, value);
    }

    protected override void OnPropertyChanged(AvaloniaPropertyChangedEventArgs change)
    {
        base.OnPropertyChanged(change);
        if (change.Property == VIsCheckedProperty)
        {
            Pintar();
        }
    }

    private void Pintar()
    {
        if (_caixa != null)
        {
            _caixa.Background = VIsChecked ? Ligado : Desligado;
        }
    }
}
