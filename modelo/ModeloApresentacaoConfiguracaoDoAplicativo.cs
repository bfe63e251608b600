using System.Collections.Generic;
using System.ComponentModel;
using Solribex.Maquina.Mensagens.ModuloControlador.TiposControlador.Dados;

namespace Solribex.Maquina.Controladores.ModeloAplicacao.Fertil;

/// <summary>
/// The application's system information, over every controller, and the parameters of the motor
/// test, saved to each of them. The view's names stand for the shared members.
/// </summary>
public class ModeloApresentacaoConfiguracaoDoAplicativo
    : ModeloApresentacaoParametrosDoTesteDoMotor<IdentidadeTipoControlador[]>
{
    public string TextoTipoDeControle => TipoDeControle;

    public string QuantidadeDeMotorTextoSelecionado => QuantidadeDeMotores.ToString();

    public float TextoLarguraDeTrabalho => LarguraDeTrabalho;

    public int TextoGiroNoTesteDoMotor { get => GirosNoTesteDoMotor; set => GirosNoTesteDoMotor = value; }

    public float TextoRpmNoTesteDoMotor { get => RpmNoTesteDoMotor; set => RpmNoTesteDoMotor = value; }

    public float TextoVelocidadeTeorica { get => VelocidadeTeorica; set => VelocidadeTeorica = value; }

    public bool HabilitaSalvar => PodeSalvar;

    protected override IEnumerable<IdentidadeTipoControlador> Controladores => Parametro;

    /// <summary>
    /// The values change through the view's boxes and all show again on loading; only whether they
    /// can be saved changes behind the view, so it is told by the view's name too.
    /// </summary>
    protected override void OnPropertyChanged(PropertyChangedEventArgs e)
    {
        base.OnPropertyChanged(e);
        if (e.PropertyName == nameof(PodeSalvar))
        {
            base.OnPropertyChanged(new PropertyChangedEventArgs(nameof(HabilitaSalvar)));
        }
    }
}
