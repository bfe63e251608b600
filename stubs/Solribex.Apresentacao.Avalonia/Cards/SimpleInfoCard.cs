// Stand-in for the maker's control library: a card with an icon above two lines of text.
using Avalonia;
using Avalonia.Controls;
using Avalonia.Layout;
using Avalonia.Media;

namespace Solribex.Apresentacao.Avalonia.Cards;

public class SimpleInfoCard : UserControl
{
    public static readonly StyledProperty<Geometry?> CardIconProperty =
        AvaloniaProperty.Register<SimpleInfoCard, Geometry?>(nameof(CardIcon));
    public static readonly StyledProperty<double> IconHeightProperty =
        AvaloniaProperty.Register<SimpleInfoCard, double>(nameof(IconHeight), double.NaN);
    public static readonly StyledProperty<double> IconWidthProperty =
        AvaloniaProperty.Register<SimpleInfoCard, double>(nameof(IconWidth), double.NaN);
    public static readonly StyledProperty<bool> IsIconVisibleProperty =
        AvaloniaProperty.Register<SimpleInfoCard, bool>(nameof(IsIconVisible), true);
    public static readonly StyledProperty<bool> IsImageVisibleProperty =
        AvaloniaProperty.Register<SimpleInfoCard, bool>(nameof(IsImageVisible));
    public static readonly StyledProperty<string?> FirstTextProperty =
        AvaloniaProperty.Register<SimpleInfoCard, string?>(nameof(FirstText));
    public static readonly StyledProperty<double> FirstTextFontSizeProperty =
        AvaloniaProperty.Register<SimpleInfoCard, double>(nameof(FirstTextFontSize), 16d);
    public static readonly StyledProperty<FontWeight> FirstTextFontWeightProperty =
        AvaloniaProperty.Register<SimpleInfoCard, FontWeight>(nameof(FirstTextFontWeight), FontWeight.Normal);
    public static readonly StyledProperty<string?> SecondTextProperty =
        AvaloniaProperty.Register<SimpleInfoCard, string?>(nameof(SecondText));
    public static readonly StyledProperty<double> SecondTextFontSizeProperty =
        AvaloniaProperty.Register<SimpleInfoCard, double>(nameof(SecondTextFontSize), 16d);
    public static readonly StyledProperty<FontWeight> SecondTextFontWeightProperty =
        AvaloniaProperty.Register<SimpleInfoCard, FontWeight>(nameof(SecondTextFontWeight), FontWeight.Normal);

    public SimpleInfoCard()
    {
        TextBlock Texto(
            StyledProperty<string?> texto, StyledProperty<double> tamanho, StyledProperty<FontWeight> peso) => new()
        {
            [!TextBlock.TextProperty] = this[!texto],
            [!TextBlock.FontSizeProperty] = this[!tamanho],
            [!TextBlock.FontWeightProperty] = this[!peso],
            HorizontalAlignment = HorizontalAlignment.Center
        };

        Content = new StackPanel
        {
            Children =
            {
                new PathIcon
                {
                    [!PathIcon.DataProperty] = this[!CardIconProperty],
                    [!HeightProperty] = this[!IconHeightProperty],
                    [!WidthProperty] = this[!IconWidthProperty],
                    [!IsVisibleProperty] = this[!IsIconVisibleProperty]
                },
                Texto(FirstTextProperty, FirstTextFontSizeProperty, FirstTextFontWeightProperty),
                Texto(SecondTextProperty, SecondTextFontSizeProperty, SecondTextFontWeightProperty)
            }
        };
    }

    public Geometry? CardIcon { get => GetValue(CardIconProperty); set => SetValue(CardIconProperty, value); }
    public double IconHeight { get => GetValue(IconHeightProperty); set => SetValue(IconHeightProperty, value); }
    public double IconWidth { get => GetValue(IconWidthProperty); set => SetValue(IconWidthProperty, value); }
    public bool IsIconVisible { get => GetValue(IsIconVisibleProperty); set => SetValue(IsIconVisibleProperty, value); }

    /// <summary>
    /// This card has no image, so nothing shows either way.
    /// </summary>
    public bool IsImageVisible
    {
        get => GetValue(IsImageVisibleProperty);
        set => SetValue(IsImageVisibleProperty, value);
    }

    public string? FirstText { get => GetValue(FirstTextProperty); set => SetValue(FirstTextProperty, value); }

    public double FirstTextFontSize
    {
        get => GetValue(FirstTextFontSizeProperty);
        set => SetValue(FirstTextFontSizeProperty, value);
    }

    public FontWeight FirstTextFontWeight
    {
        get => GetValue(FirstTextFontWeightProperty);
        set => SetValue(FirstTextFontWeightProperty, value);
    }

    public string? SecondText { get => GetValue(SecondTextProperty); set => SetValue(SecondTextProperty, value); }

    public double SecondTextFontSize
    {
        get => GetValue(SecondTextFontSizeProperty);
        set => SetValue(SecondTextFontSizeProperty, value);
    }

    public FontWeight SecondTextFontWeight
    {
        get => GetValue(SecondTextFontWeightProperty);
        set => SetValue(SecondTextFontWeightProperty, value);
    }
}
