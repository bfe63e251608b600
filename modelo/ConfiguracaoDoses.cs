namespace Solribex.Maquina.Controladores.ModeloAplicacao.Fertil;

/// <summary>
/// The doses kept for work, in kg/ha; the initial values are the factory's.
/// </summary>
public class ConfiguracaoDoses
{
    public float DoseUm { get; set; } = 100f;

    public float DoseDois { get; set; } = 150f;

    public float DoseTres { get; set; } = 200f;
}
