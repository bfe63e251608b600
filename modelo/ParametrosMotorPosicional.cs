using CommunityToolkit.Mvvm.ComponentModel;

namespace Solribex.Maquina.Controladores.ModeloAplicacao.Fertil;

/// <summary>
/// The positional (electric) motor's control parameters for one section and product, as the
/// controller keeps them; a value not given yet is null.
/// </summary>
public class ParametrosMotorPosicional : ObservableObject
{
    private float? _proporcional;
    private float? _integralR;
    private float? _integralF;
    private float? _derivaR;
    private float? _derivaF;
    private float? _pulsosVolta;
    private float? _minimoInicial;

    /// <summary>
    /// The section, numbered from 1.
    /// </summary>
    public int Secao { get; set; }

    /// <summary>
    /// The product's name.
    /// </summary>
    public string Produto { get; set; } = string.Empty;

    public float? Proporcional { get => _proporcional; set => SetProperty(ref _proporcional, value); }

    public float? IntegralR { get => _integralR; set => SetProperty(ref _integralR, value); }

    public float? IntegralF { get => _integralF; set => SetProperty(ref _integralF, value); }

    public float? DerivaR { get => _derivaR; set => SetProperty(ref _derivaR, value); }

    public float? DerivaF { get => _derivaF; set => SetProperty(ref _derivaF, value); }

    public float? PulsosVolta { get => _pulsosVolta; set => SetProperty(ref _pulsosVolta, value); }

    public float? MinimoInicial { get => _minimoInicial; set => SetProperty(ref _minimoInicial, value); }
}
