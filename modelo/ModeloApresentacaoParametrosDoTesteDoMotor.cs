using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using CommunityToolkit.Mvvm.Input;
using Solribex.Maquina.Controladores.ModeloAplicacao.Fertil.Resources;
using Solribex.Maquina.Mensagens.ModuloControlador.TiposControlador.Dados;

namespace Solribex.Maquina.Controladores.ModeloAplicacao.Fertil;

/// <summary>
/// What the controller and the application configuration screens share: the system information of
/// the controllers they address, and the parameters of the motor test, saved to each of them.
/// </summary>
public abstract class ModeloApresentacaoParametrosDoTesteDoMotor<TParametro> : ModeloApresentacaoBase<TParametro>
{
    private int _girosNoTesteDoMotor;
    private float _rpmNoTesteDoMotor;
    private float _velocidadeTeorica;

    protected ModeloApresentacaoParametrosDoTesteDoMotor()
    {
        ComandoSalvar = new RelayCommand(Salvar);
        ComandoVoltar = new RelayCommand(VoltarTela);
    }

    /// <summary>
    /// The controllers' type of control; mixed where they differ.
    /// </summary>
    public string TipoDeControle { get; private set; } = string.Empty;

    /// <summary>
    /// The motors of all the controllers.
    /// </summary>
    public int QuantidadeDeMotores { get; private set; }

    /// <summary>
    /// The working widths of all the controllers, added up.
    /// </summary>
    public float LarguraDeTrabalho { get; private set; }

    public int GirosNoTesteDoMotor
    {
        get => _girosNoTesteDoMotor;
        set { if (SetProperty(ref _girosNoTesteDoMotor, value)) OnPropertyChanged(nameof(PodeSalvar)); }
    }

    public float RpmNoTesteDoMotor
    {
        get => _rpmNoTesteDoMotor;
        set { if (SetProperty(ref _rpmNoTesteDoMotor, value)) OnPropertyChanged(nameof(PodeSalvar)); }
    }

    public float VelocidadeTeorica
    {
        get => _velocidadeTeorica;
        set { if (SetProperty(ref _velocidadeTeorica, value)) OnPropertyChanged(nameof(PodeSalvar)); }
    }

    public bool PodeSalvar => GirosNoTesteDoMotor > 0 && RpmNoTesteDoMotor > 0f && VelocidadeTeorica > 0f;

    public ICommand ComandoSalvar { get; }

    public ICommand ComandoVoltar { get; }

    /// <summary>
    /// Opens the success popup; the screen hands it over once loaded.
    /// </summary>
    public ICommand? ShowPopupSalvar { get; set; }

    /// <summary>
    /// The controllers the screen addresses, taken from its parameter.
    /// </summary>
    protected abstract IEnumerable<IdentidadeTipoControlador> Controladores { get; }

    /// <summary>
    /// Shows the controllers' information; the test parameters are the first one's.
    /// </summary>
    protected override void Carregar()
    {
        var configuracoes = Controladores.Select(Controlador.LerConfiguracao).ToList();
        var tipos = configuracoes.Select(c => c.TipoDeControle).Distinct().ToList();
        TipoDeControle = tipos.Count == 1 ? tipos[0].ToString() : StringsFertil.TipoDeControleMisto;
        QuantidadeDeMotores = configuracoes.Sum(c => c.Motores.Count);
        LarguraDeTrabalho = configuracoes.Sum(c => c.LarguraDeTrabalho);
        GirosNoTesteDoMotor = configuracoes[0].GirosNoTesteDoMotor;
        RpmNoTesteDoMotor = configuracoes[0].RpmNoTesteDoMotor;
        VelocidadeTeorica = configuracoes[0].VelocidadeTeorica;
        OnPropertyChanged(string.Empty);
    }

    private void Salvar()
    {
        foreach (var controlador in Controladores)
        {
            var configuracao = Controlador.LerConfiguracao(controlador);
            configuracao.GirosNoTesteDoMotor = GirosNoTesteDoMotor;
            configuracao.RpmNoTesteDoMotor = RpmNoTesteDoMotor;
            configuracao.VelocidadeTeorica = VelocidadeTeorica;
            Controlador.GravarConfiguracao(controlador, configuracao);
        }
        ShowPopupSalvar?.Execute(null);
    }
}
