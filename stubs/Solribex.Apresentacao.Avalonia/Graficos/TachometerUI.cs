// Stand-in for the maker's chart library: a half-round gauge whose arc runs from its lower to its
// upper limit, filled up to its value, with the value written in its middle and the limits at the
// arc's ends.
using System;
using System.Globalization;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Media;
using Avalonia.Media.Immutable;

namespace Solribex.Apresentacao.Graficos.Avalonia;

public class TachometerUI : Control
{
    public static readonly StyledProperty<double> ValorProperty =
        AvaloniaProperty.Register<TachometerUI, double>(nameof(Valor));
    public static readonly StyledProperty<double> MinLimitProperty =
        AvaloniaProperty.Register<TachometerUI, double>(nameof(MinLimit));
    public static readonly StyledProperty<double> MaxLimitProperty =
        AvaloniaProperty.Register<TachometerUI, double>(nameof(MaxLimit), 100d);
    public static readonly StyledProperty<double> MaxValorProperty =
        AvaloniaProperty.Register<TachometerUI, double>(nameof(MaxValor), 100d);
    public static readonly StyledProperty<double> ScaleProperty =
        AvaloniaProperty.Register<TachometerUI, double>(nameof(Scale), 1d);

    private static readonly IPen Trilho =
        new ImmutablePen(new ImmutableSolidColorBrush(0xFF323232u), 2.4d, lineCap: PenLineCap.Round);
    private static readonly IPen Preenchido =
        new ImmutablePen(new ImmutableSolidColorBrush(0xFF5DE4FFu), 2.4d, lineCap: PenLineCap.Round);
    private static readonly IBrush Texto = new ImmutableSolidColorBrush(0xFFFFFFFFu);

    static TachometerUI()
    {
        AffectsRender<TachometerUI>(ValorProperty, MinLimitProperty, MaxLimitProperty, MaxValorProperty, ScaleProperty);
    }

    public double Valor { get => GetValue(ValorProperty); set => SetValue(ValorProperty, value); }

    /// <summary>
    /// The value at the arc's left end.
    /// </summary>
    public double MinLimit { get => GetValue(MinLimitProperty); set => SetValue(MinLimitProperty, value); }

    /// <summary>
    /// The value at the arc's right end.
    /// </summary>
    public double MaxLimit { get => GetValue(MaxLimitProperty); set => SetValue(MaxLimitProperty, value); }

    /// <summary>
    /// The highest value the arc fills to.
    /// </summary>
    public double MaxValor { get => GetValue(MaxValorProperty); set => SetValue(MaxValorProperty, value); }

    /// <summary>
    /// Size of the drawing: it is 33.5 by 20 units, each unit this many pixels.
    /// </summary>
    public double Scale { get => GetValue(ScaleProperty); set => SetValue(ScaleProperty, value); }

    public override void Render(DrawingContext context)
    {
        using var escala = context.PushTransform(Matrix.CreateScale(Scale, Scale));
        var centro = new Point(16.75d, 17d);
        const double raio = 14.5d;
        Point NoArco(double fracao) =>
            new(centro.X - raio * Math.Cos(fracao * Math.PI), centro.Y - raio * Math.Sin(fracao * Math.PI));

        context.DrawGeometry(null, Trilho, Arco(NoArco(0d), NoArco(1d), raio));
        var faixa = MaxLimit - MinLimit;
        var fracao = faixa > 0d ? (Math.Clamp(Valor, MinLimit, Math.Min(MaxValor, MaxLimit)) - MinLimit) / faixa : 0d;
        if (fracao > 0d)
        {
            context.DrawGeometry(null, Preenchido, Arco(NoArco(0d), NoArco(fracao), raio));
        }

        Escrever(context, Valor.ToString("F0", CultureInfo.CurrentCulture), 8d, new Point(centro.X, centro.Y - 6d));
        var minimo = MinLimit.ToString("F0", CultureInfo.CurrentCulture);
        Escrever(context, minimo, 2.6d, new Point(NoArco(0d).X, centro.Y + 1.4d));
        var maximo = MaxLimit.ToString("F0", CultureInfo.CurrentCulture);
        Escrever(context, maximo, 2.6d, new Point(NoArco(1d).X, centro.Y + 1.4d));
    }

    /// <summary>
    /// The arc from one point to another, clockwise (over the top) on the gauge's circle.
    /// </summary>
    private static StreamGeometry Arco(Point inicio, Point fim, double raio)
    {
        var geometria = new StreamGeometry();
        using var contexto = geometria.Open();
        contexto.BeginFigure(inicio, false);
        contexto.ArcTo(fim, new Size(raio, raio), 0d, false, SweepDirection.Clockwise);
        contexto.EndFigure(false);
        return geometria;
    }

    /// <summary>
    /// Writes the text centred on the point's x, its top at the point's y.
    /// </summary>
    private static void Escrever(DrawingContext context, string texto, double tamanho, Point ponto)
    {
        var formatado = new FormattedText(
            texto, CultureInfo.CurrentCulture, FlowDirection.LeftToRight, Typeface.Default, tamanho, Texto);
        context.DrawText(formatado, new Point(ponto.X - formatado.Width / 2d, ponto.Y));
    }
}
