// Stand-in for the maker's control library: the bar at the top of every screen, with the screen's
// title on the left and the brand icon on the right.
using Avalonia;
using Avalonia.Controls;
using Avalonia.Layout;
using Avalonia.Media;

namespace Solribex.Apresentacao.Avalonia.Headers;

public class VHeader : UserControl
{
    public static readonly StyledProperty<string?> VFirstTextProperty =
        AvaloniaProperty.Register<VHeader, string?>(nameof(VFirstText));
    public static readonly StyledProperty<string?> VSecondTextProperty =
        AvaloniaProperty.Register<VHeader, string?>(nameof(VSecondText));
    public static readonly StyledProperty<bool> VIsFirstTextVisibleProperty =
        AvaloniaProperty.Register<VHeader, bool>(nameof(VIsFirstTextVisible), true);
    public static readonly StyledProperty<bool> VIsSecondTextVisibleProperty =
        AvaloniaProperty.Register<VHeader, bool>(nameof(VIsSecondTextVisible), true);
    public static readonly StyledProperty<IBrush?> VHeaderBackgroundProperty =
        AvaloniaProperty.Register<VHeader, IBrush?>(nameof(VHeaderBackground));
    public static readonly StyledProperty<double> VHeaderHeightProperty =
        AvaloniaProperty.Register<VHeader, double>(nameof(VHeaderHeight), 64d);
    public static readonly StyledProperty<double> VTextsFontSizeProperty =
        AvaloniaProperty.Register<VHeader, double>(nameof(VTextsFontSize), 24d);
    public static readonly StyledProperty<FontWeight> VTextsFontWeightProperty =
        AvaloniaProperty.Register<VHeader, FontWeight>(nameof(VTextsFontWeight), FontWeight.Normal);
    public static readonly StyledProperty<IBrush?> VTextsForegroundProperty =
        AvaloniaProperty.Register<VHeader, IBrush?>(nameof(VTextsForeground), Brushes.White);
    public static readonly StyledProperty<double> VTextsWidthProperty =
        AvaloniaProperty.Register<VHeader, double>(nameof(VTextsWidth), double.NaN);
    public static readonly StyledProperty<double> VIconsPartWidthProperty =
        AvaloniaProperty.Register<VHeader, double>(nameof(VIconsPartWidth), double.NaN);
    public static readonly StyledProperty<Geometry?> VButtonIconTwoProperty =
        AvaloniaProperty.Register<VHeader, Geometry?>(nameof(VButtonIconTwo));
    public static readonly StyledProperty<IBrush?> VButtonIconTwoForegroundProperty =
        AvaloniaProperty.Register<VHeader, IBrush?>(nameof(VButtonIconTwoForeground));
    public static readonly StyledProperty<IBrush?> VButtonNormalBackgroundProperty =
        AvaloniaProperty.Register<VHeader, IBrush?>(nameof(VButtonNormalBackground));
    public static readonly StyledProperty<IBrush?> VButtonPressedBackgroundProperty =
        AvaloniaProperty.Register<VHeader, IBrush?>(nameof(VButtonPressedBackground));
    public static readonly StyledProperty<double> VButtonSolribexHeightProperty =
        AvaloniaProperty.Register<VHeader, double>(nameof(VButtonSolribexHeight), 40d);

    public VHeader()
    {
        TextBlock Texto(StyledProperty<string?> texto, StyledProperty<bool> visivel) => new()
        {
            [!TextBlock.TextProperty] = this[!texto],
            [!IsVisibleProperty] = this[!visivel],
            [!TextBlock.FontSizeProperty] = this[!VTextsFontSizeProperty],
            [!TextBlock.FontWeightProperty] = this[!VTextsFontWeightProperty],
            [!TextBlock.ForegroundProperty] = this[!VTextsForegroundProperty],
            VerticalAlignment = VerticalAlignment.Center,
            Margin = new Thickness(24d, 0d)
        };

        var textos = new StackPanel
        {
            [!WidthProperty] = this[!VTextsWidthProperty],
            Orientation = Orientation.Horizontal,
            Children =
            {
                Texto(VFirstTextProperty, VIsFirstTextVisibleProperty),
                Texto(VSecondTextProperty, VIsSecondTextVisibleProperty)
            }
        };
        var icone = new Border
        {
            [!WidthProperty] = this[!VIconsPartWidthProperty],
            [!Border.BackgroundProperty] = this[!VButtonNormalBackgroundProperty],
            HorizontalAlignment = HorizontalAlignment.Right,
            Child = new PathIcon
            {
                [!PathIcon.DataProperty] = this[!VButtonIconTwoProperty],
                [!ForegroundProperty] = this[!VButtonIconTwoForegroundProperty],
                [!HeightProperty] = this[!VButtonSolribexHeightProperty],
                [!WidthProperty] = this[!VButtonSolribexHeightProperty]
            }
        };
        Content = new Border
        {
            [!Border.BackgroundProperty] = this[!VHeaderBackgroundProperty],
            [!HeightProperty] = this[!VHeaderHeightProperty],
            Child = new DockPanel { Children = { textos, icone } }
        };
    }

    public string? VFirstText { get => GetValue(VFirstTextProperty); set => SetValue(VFirstTextProperty, value); }
    public string? VSecondText { get => GetValue(VSecondTextProperty); set => SetValue(VSecondTextProperty, value); }

    public bool VIsFirstTextVisible
    {
        get => GetValue(VIsFirstTextVisibleProperty);
        set => SetValue(VIsFirstTextVisibleProperty, value);
    }

    public bool VIsSecondTextVisible
    {
        get => GetValue(VIsSecondTextVisibleProperty);
        set => SetValue(VIsSecondTextVisibleProperty, value);
    }

    public IBrush? VHeaderBackground
    {
        get => GetValue(VHeaderBackgroundProperty);
        set => SetValue(VHeaderBackgroundProperty, value);
    }

    public double VHeaderHeight
    {
        get => GetValue(VHeaderHeightProperty);
        set => SetValue(VHeaderHeightProperty, value);
    }

    public double VTextsFontSize
    {
        get => GetValue(VTextsFontSizeProperty);
        set => SetValue(VTextsFontSizeProperty, value);
    }

    public FontWeight VTextsFontWeight
    {
        get => GetValue(VTextsFontWeightProperty);
        set => SetValue(VTextsFontWeightProperty, value);
    }

    public IBrush? VTextsForeground
    {
        get => GetValue(VTextsForegroundProperty);
        set => SetValue(VTextsForegroundProperty, value);
    }

    public double VTextsWidth { get => GetValue(VTextsWidthProperty); set => SetValue(VTextsWidthProperty, value); }

    public double VIconsPartWidth
    {
        get => GetValue(VIconsPartWidthProperty);
        set => SetValue(VIconsPartWidthProperty, value);
    }

    public Geometry? VButtonIconTwo
    {
        get => GetValue(VButtonIconTwoProperty);
        set => SetValue(VButtonIconTwoProperty, value);
    }

    public IBrush? VButtonIconTwoForeground
    {
        get => GetValue(VButtonIconTwoForegroundProperty);
        set => SetValue(VButtonIconTwoForegroundProperty, value);
    }

    public IBrush? VButtonNormalBackground
    {
        get => GetValue(VButtonNormalBackgroundProperty);
        set => SetValue(VButtonNormalBackgroundProperty, value);
    }

    public IBrush? VButtonPressedBackground
    {
        get => GetValue(VButtonPressedBackgroundProperty);
        set => SetValue(VButtonPressedBackgroundProperty, value);
    }

    public double VButtonSolribexHeight
    {
        get => GetValue(VButtonSolribexHeightProperty);
        set => SetValue(VButtonSolribexHeightProperty, value);
    }
}
