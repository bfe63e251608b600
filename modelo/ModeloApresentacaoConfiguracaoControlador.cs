using System.Windows.Input;
using CommunityToolkit.Mvvm.Input;
using Solribex.Maquina.Mensagens.ModuloControlador.TiposControlador.Dados;

namespace Solribex.Maquina.Controladores.ModeloAplicacao.Fertil;

/// <summary>
/// The controller's system information and the parameters of its motor test.
/// </summary>
public class ModeloApresentacaoConfiguracaoControlador : ModeloApresentacaoBase<IdentidadeTipoControlador>
{
    private int _girosNoTesteDoMotor;
    private float _rpmNoTesteDoMotor;
    private float _velocidadeTeorica;

    public ModeloApresentacaoConfiguracaoControlador()
    {
        ComandoSalvar = new RelayCommand(Salvar);
        ComandoVoltar = new RelayCommand(VoltarTela);
    }

    public string TipoDeControle { get; private set; } = string.Empty;

    public int QuantidadeDeMotores { get; private set; }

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

    /// <summary>Opens the success popup; the screen hands it over once loaded.</summary>
    public ICommand? ShowPopupSalvar { get; set; }

    protected override void Carregar()
    {
        var configuracao = Controlador.LerConfiguracao(Parametro);
        TipoDeControle = configuracao.TipoDeControle.ToString();
        QuantidadeDeMotores = configuracao.Motores.Count;
        LarguraDeTrabalho = configuracao.LarguraDeTrabalho;
        GirosNoTesteDoMotor = configuracao.GirosNoTesteDoMotor;
        RpmNoTesteDoMotor = configuracao.RpmNoTesteDoMotor;
        VelocidadeTeorica = configuracao.VelocidadeTeorica;
        OnPropertyChanged(string.Empty);
    }

    private void Salvar()
    {
        var configuracao = Controlador.LerConfiguracao(Parametro);
        configuracao.GirosNoTesteDoMotor = GirosNoTesteDoMotor;
        configuracao.RpmNoTesteDoMotor = RpmNoTesteDoMotor;
        configuracao.VelocidadeTeorica = VelocidadeTeorica;
        Controlador.GravarConfiguracao(Parametro, configuracao);
        ShowPopupSalvar?.Execute(null);
    }
}
