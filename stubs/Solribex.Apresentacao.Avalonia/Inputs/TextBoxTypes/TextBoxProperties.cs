// Stand-in for the maker's control library: a text box with a description above it, whose look is
// set through the V* properties shared by every typed text box.
using Avalonia;
using Avalonia.Controls;
using Avalonia.Layout;
using Avalonia.Media;

namespace Solribex.Apresentacao.Avalonia.Inputs.TextBoxTypes;

public abstract class TextBoxProperties : UserControl
{
    public static readonly StyledProperty<Thickness> VBorderThicknessProperty =
        AvaloniaProperty.Register<TextBoxProperties, Thickness>(nameof(VBorderThickness), new Thickness(1d));
    public static readonly StyledProperty<Thickness> VBorderThicknessFocusProperty =
        AvaloniaProperty.Register<TextBoxProperties, Thickness>(nameof(VBorderThicknessFocus), new Thickness(2d));
    public static readonly StyledProperty<double> VContentFontSizeProperty =
        AvaloniaProperty.Register<TextBoxProperties, double>(nameof(VContentFontSize), 16d);
    public static readonly StyledProperty<FontWeight> VContentFontWeightProperty =
        AvaloniaProperty.Register<TextBoxProperties, FontWeight>(nameof(VContentFontWeight), FontWeight.Normal);
    public static readonly StyledProperty<CornerRadius> VCornerRadiusProperty =
        AvaloniaProperty.Register<TextBoxProperties, CornerRadius>(nameof(VCornerRadius));
    public static readonly StyledProperty<double> VDescriptionFontSizeProperty =
        AvaloniaProperty.Register<TextBoxProperties, double>(nameof(VDescriptionFontSize), 16d);
    public static readonly StyledProperty<FontWeight> VDescriptionFontWeightProperty =
        AvaloniaProperty.Register<TextBoxProperties, FontWeight>(nameof(VDescriptionFontWeight), FontWeight.Normal);
    public static readonly StyledProperty<string?> VDescriptionTextProperty =
        AvaloniaProperty.Register<TextBoxProperties, string?>(nameof(VDescriptionText));
    public static readonly StyledProperty<double> VHeightProperty =
        AvaloniaProperty.Register<TextBoxProperties, double>(nameof(VHeight), double.NaN);
    public static readonly StyledProperty<bool> VIsDescriptionVisibleProperty =
        AvaloniaProperty.Register<TextBoxProperties, bool>(nameof(VIsDescriptionVisible));
    public static readonly StyledProperty<Thickness> VTextBoxPaddingProperty =
        AvaloniaProperty.Register<TextBoxProperties, Thickness>(nameof(VTextBoxPadding));
    public static readonly StyledProperty<TextAlignment> VTextBoxTextAlignmentProperty =
        AvaloniaProperty.Register<TextBoxProperties, TextAlignment>(nameof(VTextBoxTextAlignment));
    public static readonly StyledProperty<IBrush?> VTextForegroundProperty =
        AvaloniaProperty.Register<TextBoxProperties, IBrush?>(nameof(VTextForeground), Brushes.White);
    public static readonly StyledProperty<string?> VTextWatermarkProperty =
        AvaloniaProperty.Register<TextBoxProperties, string?>(nameof(VTextWatermark));
    public static readonly StyledProperty<double> VWidthProperty =
        AvaloniaProperty.Register<TextBoxProperties, double>(nameof(VWidth), double.NaN);
    public static readonly StyledProperty<bool> VAcceptNegativeProperty =
        AvaloniaProperty.Register<TextBoxProperties, bool>(nameof(VAcceptNegative), true);

    protected TextBoxProperties()
    {
        CaixaTexto = new TextBox
        {
            [!TextBox.FontSizeProperty] = this[!VContentFontSizeProperty],
            [!TextBox.FontWeightProperty] = this[!VContentFontWeightProperty],
            [!TextBox.CornerRadiusProperty] = this[!VCornerRadiusProperty],
            [!TextBox.PaddingProperty] = this[!VTextBoxPaddingProperty],
            [!TextBox.TextAlignmentProperty] = this[!VTextBoxTextAlignmentProperty],
            [!TextBox.ForegroundProperty] = this[!VTextForegroundProperty],
            [!TextBox.WatermarkProperty] = this[!VTextWatermarkProperty],
            [!HeightProperty] = this[!VHeightProperty],
            [!WidthProperty] = this[!VWidthProperty],
            [!BorderThicknessProperty] = this[!VBorderThicknessProperty],
            VerticalContentAlignment = VerticalAlignment.Center
        };
        CaixaTexto.GotFocus += (_, _) => CaixaTexto.BorderThickness = VBorderThicknessFocus;
        CaixaTexto.LostFocus += (_, _) => CaixaTexto[!BorderThicknessProperty] = this[!VBorderThicknessProperty];
        CaixaTexto.TextChanged += (_, _) => AoMudarTexto(CaixaTexto.Text);

        // The description sits above the box without adding to the control's size: the screens leave
        // room for it between boxes, and line a box up with controls that have none.
        ClipToBounds = false;
        Content = new Panel
        {
            Children =
            {
                CaixaTexto,
                new Canvas
                {
                    VerticalAlignment = VerticalAlignment.Top,
                    Children =
                    {
                        new TextBlock
                        {
                            [!TextBlock.TextProperty] = this[!VDescriptionTextProperty],
                            [!TextBlock.FontSizeProperty] = this[!VDescriptionFontSizeProperty],
                            [!TextBlock.FontWeightProperty] = this[!VDescriptionFontWeightProperty],
                            [!IsVisibleProperty] = this[!VIsDescriptionVisibleProperty],
                            [Canvas.BottomProperty] = 0d,
                            IsHitTestVisible = false,
                            Foreground = Brushes.White
                        }
                    }
                }
            }
        };
    }

    public Thickness VBorderThickness
    {
        get => GetValue(VBorderThicknessProperty);
        set => SetValue(VBorderThicknessProperty, value);
    }

    public Thickness VBorderThicknessFocus
    {
        get => GetValue(VBorderThicknessFocusProperty);
        set => SetValue(VBorderThicknessFocusProperty, value);
    }

    public double VContentFontSize
    {
        get => GetValue(VContentFontSizeProperty);
        set => SetValue(VContentFontSizeProperty, value);
    }

    public FontWeight VContentFontWeight
    {
        get => GetValue(VContentFontWeightProperty);
        set => SetValue(VContentFontWeightProperty, value);
    }

    public CornerRadius VCornerRadius
    {
        get => GetValue(VCornerRadiusProperty);
        set => SetValue(VCornerRadiusProperty, value);
    }

    public double VDescriptionFontSize
    {
        get => GetValue(VDescriptionFontSizeProperty);
        set => SetValue(VDescriptionFontSizeProperty, value);
    }

    public FontWeight VDescriptionFontWeight
    {
        get => GetValue(VDescriptionFontWeightProperty);
        set => SetValue(VDescriptionFontWeightProperty, value);
    }

    public string? VDescriptionText
    {
        get => GetValue(VDescriptionTextProperty);
        set => SetValue(VDescriptionTextProperty, value);
    }

    public double VHeight { get => GetValue(VHeightProperty); set => SetValue(VHeightProperty, value); }

    public bool VIsDescriptionVisible
    {
        get => GetValue(VIsDescriptionVisibleProperty);
        set => SetValue(VIsDescriptionVisibleProperty, value);
    }

    public Thickness VTextBoxPadding
    {
        get => GetValue(VTextBoxPaddingProperty);
        set => SetValue(VTextBoxPaddingProperty, value);
    }

    public TextAlignment VTextBoxTextAlignment
    {
        get => GetValue(VTextBoxTextAlignmentProperty);
        set => SetValue(VTextBoxTextAlignmentProperty, value);
    }

    public IBrush? VTextForeground
    {
        get => GetValue(VTextForegroundProperty);
        set => SetValue(VTextForegroundProperty, value);
    }

    public string? VTextWatermark
    {
        get => GetValue(VTextWatermarkProperty);
        set => SetValue(VTextWatermarkProperty, value);
    }

    public double VWidth { get => GetValue(VWidthProperty); set => SetValue(VWidthProperty, value); }

    public bool VAcceptNegative
    {
        get => GetValue(VAcceptNegativeProperty);
        set => SetValue(VAcceptNegativeProperty, value);
    }

    /// <summary>
    /// The inner box the operator types in.
    /// </summary>
    protected TextBox CaixaTexto { get; }

    protected abstract void AoMudarTexto(string? texto);
}
