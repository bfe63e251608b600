using System.Windows.Input;
using CommunityToolkit.Mvvm.Input;
using Solribex.Maquina.Mensagens.ModuloControlador.TiposControlador.Dados;

namespace Solribex.Maquina.Controladores.ModeloAplicacao.Fertil;

/// <summary>
/// The depth sensor's settings. A box left empty, or holding what its type can't take (a filter
/// above 255), is not written: the controller keeps what it had.
/// </summary>
public class ModeloApresentacaoConfiguracaoSensorDeProfundidade : ModeloApresentacaoBase<IdentidadeTipoControlador>
{
    private float? _distancia;
    private float? _altura;
    private float? _anguloTrator;
    private float? _anguloImplemento;
    private byte? _filtro;

    public ModeloApresentacaoConfiguracaoSensorDeProfundidade()
    {
        SalvarCommand = new RelayCommand(Salvar);
        AnguloCommand = new RelayCommand(LerAngulos);
        VoltarCommand = new RelayCommand(VoltarTela);
    }

    public float? Distancia { get => _distancia; set => SetProperty(ref _distancia, value); }

    public float? Altura { get => _altura; set => SetProperty(ref _altura, value); }

    public float? AnguloTrator { get => _anguloTrator; set => SetProperty(ref _anguloTrator, value); }

    public float? AnguloImplemento { get => _anguloImplemento; set => SetProperty(ref _anguloImplemento, value); }

    public byte? Filtro { get => _filtro; set => SetProperty(ref _filtro, value); }

    public ICommand SalvarCommand { get; }

    /// <summary>
    /// Reads the sensor's present angles into the two angle boxes.
    /// </summary>
    public ICommand AnguloCommand { get; }

    public ICommand VoltarCommand { get; }

    /// <summary>
    /// Opens the success popup; the screen hands it over when it is built.
    /// </summary>
    public ICommand? ShowPopupSalvar { get; set; }

    protected override void Carregar()
    {
        var sensor = Controlador.LerConfiguracao(Parametro).SensorDeProfundidade;
        Distancia = sensor.Distancia;
        Altura = sensor.Altura;
        AnguloTrator = sensor.AnguloTrator;
        AnguloImplemento = sensor.AnguloImplemento;
        Filtro = sensor.Filtro;
    }

    private void LerAngulos()
    {
        var angulos = Controlador.LerAngulosSensorDeProfundidade(Parametro);
        AnguloTrator = angulos.AnguloTrator;
        AnguloImplemento = angulos.AnguloImplemento;
    }

    private void Salvar()
    {
        var configuracao = Controlador.LerConfiguracao(Parametro);
        var sensor = configuracao.SensorDeProfundidade;
        sensor.Distancia = Distancia ?? sensor.Distancia;
        sensor.Altura = Altura ?? sensor.Altura;
        sensor.AnguloTrator = AnguloTrator ?? sensor.AnguloTrator;
        sensor.AnguloImplemento = AnguloImplemento ?? sensor.AnguloImplemento;
        sensor.Filtro = Filtro ?? sensor.Filtro;
        Controlador.GravarConfiguracao(Parametro, configuracao);
        ShowPopupSalvar?.Execute(null);
    }
}
