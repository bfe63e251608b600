using System;
using CommunityToolkit.Mvvm.ComponentModel;
using Solribex.Apresentacao.Avalonia.Preview;

namespace Solribex.Maquina.Controladores.ModeloAplicacao.Fertil;

/// <summary>
/// What every screen model shares: the parameter the screen was opened with, the controller
/// electronics, and the way back.
/// </summary>
public abstract class ModeloApresentacaoBase<TParametro> : ObservableObject, IModeloApresentacao<TParametro>
{
    public event EventHandler? Voltar;

    protected TParametro Parametro { get; private set; }

    protected static IControladorFertil Controlador => GatewayProcesso.Instancia.Controlador;

    public void Inicializar(TParametro parametro)
    {
        Parametro = parametro;
        Carregar();
    }

    /// <summary>
    /// Reads what the screen shows once it knows its parameter.
    /// </summary>
    protected abstract void Carregar();

    protected void VoltarTela() => Voltar?.Invoke(this, EventArgs.Empty);
}
