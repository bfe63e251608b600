// Stand-ins for two services of the maker's program that screens name for injection but never
// call: empty, since nothing here uses them.
namespace InfraestruturaVisual.ModeloInfraestruturaVisual
{
    public interface IIniciadoraInfraestruturaVisual
    {
    }
}

namespace Solribex.Maquina.Controladores.RegistradorApresentacao.Fertil
{
    public interface IRegistrador
    {
    }
}
