/*
 * Keeps an editable copy of each hydraulic motor's settings, read from the controller, and shows
 * one copy at a time through the bound properties. Carregar fills the copies and selects motor 1.
 * Setting MotorSelecionado alone does not change the motor shown: the view must then call
 * FuncaoAlterarMotor, which repoints the current copy and raises the change notices. Salvar reads
 * a fresh configuration and merges every copy into it by index, with empty fields keeping the
 * stored value. It then writes the configuration back and opens the popup.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using CommunityToolkit.Mvvm.Input;
using Solribex.Maquina.Mensagens.ModuloControlador.TiposControlador.Dados;

namespace Solribex.Maquina.Controladores.ModeloAplicacao.Fertil;

/// <summary>
/// The settings of the controller's hydraulic motors, motor by motor. What is typed for a motor
/// stays while another is shown, until Salvar writes every motor or the screen is left.
/// </summary>
public class ModeloApresentacaoConfiguracaoMotorHidraulico : ModeloApresentacaoBase<IdentidadeTipoControlador>
{
    /// <summary>
    /// Same order as the controller's Motores list; Salvar matches entries to stored motors by
    /// index.
    /// </summary>
    private List<MotorEmEdicao> _motores = new();
    /// <summary>
    /// The copy the five edit properties read and write. While it is null, the getters show empty
    /// (0 for PotenciaInicial) and the setters drop input.
    /// </summary>
    private MotorEmEdicao? _motorAtual;
    /// <summary>
    /// One-based; 0 means no motor is selected.
    /// </summary>
    private int _motorSelecionado;

    public ModeloApresentacaoConfiguracaoMotorHidraulico()
    {
        ComandoSalvar = new RelayCommand(Salvar);
        ComandoVoltar = new RelayCommand(VoltarTela);
    }

    public int QuantidadeMotores => _motores.Count;

    /// <summary>
    /// The motors by number, from 1.
    /// </summary>
    public List<int> ListaMotores { get; private set; } = new();

    public int MotorSelecionado
    {
        get => _motorSelecionado;
        // Only notifies; FuncaoAlterarMotor is what swaps the motor shown.
        set => SetProperty(ref _motorSelecionado, value);
    }

    // An empty box (null) leaves the value the controller keeps when saved.
    public float? PulsosPorVolta
    {
        get => _motorAtual?.PulsosPorVolta;
        set { if (_motorAtual != null) _motorAtual.PulsosPorVolta = value; }
    }

    public float PotenciaInicial
    {
        // Not nullable, so an empty box cannot keep the stored value: Salvar always writes it.
        get => _motorAtual?.PotenciaInicial ?? 0f;
        set { if (_motorAtual != null) _motorAtual.PotenciaInicial = value; }
    }

    public float? Proporcional
    {
        get => _motorAtual?.Proporcional;
        set { if (_motorAtual != null) _motorAtual.Proporcional = value; }
    }

    public float? Integral
    {
        get => _motorAtual?.Integral;
        set { if (_motorAtual != null) _motorAtual.Integral = value; }
    }

    public float? Derivativa
    {
        get => _motorAtual?.Derivativa;
        set { if (_motorAtual != null) _motorAtual.Derivativa = value; }
    }

    public ICommand ComandoSalvar { get; }

    public ICommand ComandoVoltar { get; }

    /// <summary>
    /// Opens the success popup; the screen hands it over once loaded.
    /// </summary>
    public ICommand? ShowPopupSalvar { get; set; }

    /// <summary>
    /// Shows the settings of the motor now selected.
    /// </summary>
    public void FuncaoAlterarMotor()
    {
        // An out-of-range selection, such as 0 when there are no motors, leaves the previous motor
        // shown.
        if (MotorSelecionado < 1 || MotorSelecionado > _motores.Count)
        {
            return;
        }
        // Example: selection 2 shows _motores[1].
        _motorAtual = _motores[MotorSelecionado - 1];
        OnPropertyChanged(nameof(PulsosPorVolta));
        OnPropertyChanged(nameof(PotenciaInicial));
        OnPropertyChanged(nameof(Proporcional));
        OnPropertyChanged(nameof(Integral));
        OnPropertyChanged(nameof(Derivativa));
    }

    protected override void Carregar()
    {
        // Values are copied, so edits leave the controller untouched until Salvar. They start
        // non-null and become null only when the view writes null.
        _motores = Controlador.LerConfiguracao(Parametro).Motores.Select(motor => new MotorEmEdicao
        {
            PulsosPorVolta = motor.PulsosPorVolta, PotenciaInicial = motor.PotenciaInicial,
            Proporcional = motor.Proporcional, Integral = motor.Integral, Derivativa = motor.Derivativa
        }).ToList();
        ListaMotores = Enumerable.Range(1, _motores.Count).ToList();
        OnPropertyChanged(nameof(QuantidadeMotores));
        OnPropertyChanged(nameof(ListaMotores));
        // Set before FuncaoAlterarMotor so that call picks motor 1; with no motors, selection 0
        // leaves nothing shown.
        MotorSelecionado = _motores.Count > 0 ? 1 : 0;
        FuncaoAlterarMotor();
    }

    private void Salvar()
    {
        // Re-read so that settings outside the motors, changed since loading, are kept.
        var configuracao = Controlador.LerConfiguracao(Parametro);
        for (var i = 0; i < _motores.Count; i++)
        {
            // Needs the stored list to still hold at least as many motors as were loaded.
            var motor = configuracao.Motores[i];
            // Example: an emptied box is null here, so the stored pulse count stays.
            motor.PulsosPorVolta = _motores[i].PulsosPorVolta ?? motor.PulsosPorVolta;
            motor.PotenciaInicial = _motores[i].PotenciaInicial;
            motor.Proporcional = _motores[i].Proporcional ?? motor.Proporcional;
            motor.Integral = _motores[i].Integral ?? motor.Integral;
            motor.Derivativa = _motores[i].Derivativa ?? motor.Derivativa;
        }
        Controlador.GravarConfiguracao(Parametro, configuracao);
        ShowPopupSalvar?.Execute(null);
    }

    /// <summary>
    /// The nullable fields let an emptied box be told apart from a typed zero.
    /// </summary>
    private sealed class MotorEmEdicao
    {
        public float? PulsosPorVolta { get; set; }

        public float PotenciaInicial { get; set; }

        public float? Proporcional { get; set; }

        public float? Integral { get; set; }

        public float? Derivativa { get; set; }
    }
}
