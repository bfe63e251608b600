using Solribex.Maquina.Controladores.ModeloAplicacao.Fertil;

namespace Solribex.Maquina.Controladores.ModeloAplicacao;

/// <summary>
/// The one way from the models to the controller electronics: whoever starts the program hands it
/// the controller.
/// </summary>
public class GatewayProcesso
{
    public static GatewayProcesso Instancia { get; } = new();

    public IControladorFertil Controlador { get; set; }

    /// <summary>
    /// The process waits, idle, for the operator's next step (a new test readied).
    /// </summary>
    public bool Standby { get; set; }
}
