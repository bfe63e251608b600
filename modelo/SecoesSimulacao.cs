using CommunityToolkit.Mvvm.ComponentModel;

// The screens name this type Utils.SecoesSimulacao from their own namespace, which lies inside
// Solribex.Maquina.Controladores.
namespace Solribex.Maquina.Controladores.Utils;

/// <summary>
/// One section of the implement in the simulation: its number and whether it is on.
/// </summary>
public class SecoesSimulacao : ObservableObject
{
    private bool _status;

    public SecoesSimulacao(int numero, bool status)
    {
        VText = numero.ToString();
        _status = status;
    }

    /// <summary>
    /// On (true) or off.
    /// </summary>
    public bool Status
    {
        get => _status;
        set { if (SetProperty(ref _status, value)) OnPropertyChanged(nameof(VIsChecked)); }
    }

    /// <summary>
    /// What the section's button shows as checked: the section is on.
    /// </summary>
    public bool VIsChecked => Status;

    public string VText { get; }
}
