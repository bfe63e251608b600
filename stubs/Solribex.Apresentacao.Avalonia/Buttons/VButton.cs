// Stand-in for the maker's control library: a button drawn as a rounded box with one text, whose
// colours change while it is pressed and which fades while disabled.
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Templates;
using Avalonia.Layout;
using Avalonia.Media;

namespace Solribex.Apresentacao.Avalonia.Buttons;

public class VButton : Button
{
    public static readonly StyledProperty<string?> VTextProperty =
        AvaloniaProperty.Register<VButton, string?>(nameof(VText));
    public static readonly StyledProperty<double> VFontSizeProperty =
        AvaloniaProperty.Register<VButton, double>(nameof(VFontSize), 16d);
    public static readonly StyledProperty<FontWeight> VFontWeightProperty =
        AvaloniaProperty.Register<VButton, FontWeight>(nameof(VFontWeight), FontWeight.Normal);
    public static readonly StyledProperty<IBrush?> VNormalBackgroundProperty =
        AvaloniaProperty.Register<VButton, IBrush?>(nameof(VNormalBackground), Brushes.Gray);
    public static readonly StyledProperty<IBrush?> VNormalForegroundProperty =
        AvaloniaProperty.Register<VButton, IBrush?>(nameof(VNormalForeground), Brushes.White);
    public static readonly StyledProperty<IBrush?> VPressedBackgroundProperty =
        AvaloniaProperty.Register<VButton, IBrush?>(nameof(VPressedBackground), Brushes.DimGray);
    public static readonly StyledProperty<IBrush?> VPressedForegroundProperty =
        AvaloniaProperty.Register<VButton, IBrush?>(nameof(VPressedForeground), Brushes.White);
    public static readonly StyledProperty<IBrush?> VNormalBorderBrushProperty =
        AvaloniaProperty.Register<VButton, IBrush?>(nameof(VNormalBorderBrush));
    public static readonly StyledProperty<Thickness> VBorderThicknessProperty =
        AvaloniaProperty.Register<VButton, Thickness>(nameof(VBorderThickness));
    public static readonly StyledProperty<CornerRadius> VCornerRadiusProperty =
        AvaloniaProperty.Register<VButton, CornerRadius>(nameof(VCornerRadius));
    public static readonly StyledProperty<HorizontalAlignment> VTextHorizontalAlignmentProperty =
        AvaloniaProperty.Register<VButton, HorizontalAlignment>(
            nameof(VTextHorizontalAlignment), HorizontalAlignment.Center);
    public static readonly StyledProperty<VerticalAlignment> VTextVerticalAlignmentProperty =
        AvaloniaProperty.Register<VButton, VerticalAlignment>(nameof(VTextVerticalAlignment), VerticalAlignment.Center);
    public static readonly StyledProperty<Thickness> VPaddingProperty =
        AvaloniaProperty.Register<VButton, Thickness>(nameof(VPadding));
    public static readonly StyledProperty<Thickness> VTextMarginProperty =
        AvaloniaProperty.Register<VButton, Thickness>(nameof(VTextMargin));

    private Border? _borda;
    private TextBlock? _texto;

    public VButton()
    {
        Template = new FuncControlTemplate<VButton>((botao, _) =>
        {
            _texto = new TextBlock
            {
                [!TextBlock.TextProperty] = botao[!VTextProperty],
                [!TextBlock.FontSizeProperty] = botao[!VFontSizeProperty],
                [!TextBlock.FontWeightProperty] = botao[!VFontWeightProperty],
                [!TextBlock.MarginProperty] = botao[!VTextMarginProperty],
                [!HorizontalAlignmentProperty] = botao[!VTextHorizontalAlignmentProperty],
                [!VerticalAlignmentProperty] = botao[!VTextVerticalAlignmentProperty],
                TextWrapping = TextWrapping.Wrap,
                TextAlignment = TextAlignment.Center
            };
            _borda = new Border
            {
                [!Border.BorderBrushProperty] = botao[!VNormalBorderBrushProperty],
                [!Border.BorderThicknessProperty] = botao[!VBorderThicknessProperty],
                [!Border.CornerRadiusProperty] = botao[!VCornerRadiusProperty],
                [!Border.PaddingProperty] = botao[!VPaddingProperty],
                Child = _texto
            };
            AtualizarAparencia();
            return _borda;
        });
    }

    public string? VText { get => GetValue(VTextProperty); set => SetValue(VTextProperty, value); }
    public double VFontSize { get => GetValue(VFontSizeProperty); set => SetValue(VFontSizeProperty, value); }
    public FontWeight VFontWeight { get => GetValue(VFontWeightProperty); set => SetValue(VFontWeightProperty, value); }

    public IBrush? VNormalBackground
    {
        get => GetValue(VNormalBackgroundProperty);
        set => SetValue(VNormalBackgroundProperty, value);
    }

    public IBrush? VNormalForeground
    {
        get => GetValue(VNormalForegroundProperty);
        set => SetValue(VNormalForegroundProperty, value);
    }

    public IBrush? VPressedBackground
    {
        get => GetValue(VPressedBackgroundProperty);
        set => SetValue(VPressedBackgroundProperty, value);
    }

    public IBrush? VPressedForeground
    {
        get => GetValue(VPressedForegroundProperty);
        set => SetValue(VPressedForegroundProperty, value);
    }

    public IBrush? VNormalBorderBrush
    {
        get => GetValue(VNormalBorderBrushProperty);
        set => SetValue(VNormalBorderBrushProperty, value);
    }

    public Thickness VBorderThickness
    {
        get => GetValue(VBorderThicknessProperty);
        set => SetValue(VBorderThicknessProperty, value);
    }

    public CornerRadius VCornerRadius
    {
        get => GetValue(VCornerRadiusProperty);
        set => SetValue(VCornerRadiusProperty, value);
    }

    public HorizontalAlignment VTextHorizontalAlignment
    {
        get => GetValue(VTextHorizontalAlignmentProperty);
        set => SetValue(VTextHorizontalAlignmentProperty, value);
    }

    public VerticalAlignment VTextVerticalAlignment
    {
        get => GetValue(VTextVerticalAlignmentProperty);
        set => SetValue(VTextVerticalAlignmentProperty, value);
    }

    public Thickness VPadding { get => GetValue(VPaddingProperty); set => SetValue(VPaddingProperty, value); }
    public Thickness VTextMargin { get => GetValue(VTextMarginProperty); set => SetValue(VTextMarginProperty, value); }

    protected override void OnPropertyChanged(AvaloniaPropertyChangedEventArgs change)
    {
        base.OnPropertyChanged(change);
        if (change.Property == IsPressedProperty || change.Property == IsEffectivelyEnabledProperty
            || change.Property == VNormalBackgroundProperty || change.Property == VNormalForegroundProperty
            || change.Property == VPressedBackgroundProperty || change.Property == VPressedForegroundProperty)
        {
            AtualizarAparencia();
        }
    }

    private void AtualizarAparencia()
    {
        if (_borda == null || _texto == null)
        {
            return;
        }
        _borda.Background = IsPressed ? VPressedBackground : VNormalBackground;
        _texto.Foreground = IsPressed ? VPressedForeground : VNormalForeground;
        _borda.Opacity = IsEffectivelyEnabled ? 1d : 0.4d;
    }
}
