// Stand-in for the maker's control library: an icon of the given kind, sized for where it stands
// (a popup line or a popup's large icon).
using System;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Media;

namespace Solribex.Apresentacao.Avalonia.Icones;

public enum ModoTela
{
    PopUp,
    PopUpGrande
}

public enum TipoIcone
{
    PopUpWarnig,
    PopUpCancelar,
    PopUpConfirme
}

public class IconesTela : PathIcon
{
    public static readonly StyledProperty<ModoTela> ModoTelaProperty =
        AvaloniaProperty.Register<IconesTela, ModoTela>(nameof(ModoTela));
    public static readonly StyledProperty<TipoIcone> TipoProperty =
        AvaloniaProperty.Register<IconesTela, TipoIcone>(nameof(Tipo));

    public IconesTela()
    {
        Atualizar();
    }

    public ModoTela ModoTela { get => GetValue(ModoTelaProperty); set => SetValue(ModoTelaProperty, value); }

    public TipoIcone Tipo { get => GetValue(TipoProperty); set => SetValue(TipoProperty, value); }

    protected override Type StyleKeyOverride => typeof(PathIcon);

    protected override void OnPropertyChanged(AvaloniaPropertyChangedEventArgs change)
    {
        base.OnPropertyChanged(change);
        if (change.Property == ModoTelaProperty || change.Property == TipoProperty)
        {
            Atualizar();
        }
    }

    private void Atualizar()
    {
        Data = Geometry.Parse(Tipo switch
        {
            TipoIcone.PopUpCancelar => "M4,6 L6,4 L12,10 L18,4 L20,6 L14,12 L20,18 L18,20 L12,14 L6,20 L4,18 L10,12 Z",
            TipoIcone.PopUpConfirme => "M9,16.2 L4.8,12 L3.4,13.4 L9,19 L21,7 L19.6,5.6 Z",
            _ => "M12,2 L22,20 L2,20 Z M11,9 L13,9 L13,14 L11,14 Z M11,16 L13,16 L13,18 L11,18 Z"
        });
        Width = Height = ModoTela == ModoTela.PopUpGrande ? 64d : 28d;
    }
}
