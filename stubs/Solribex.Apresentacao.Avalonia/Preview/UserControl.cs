// Stand-in for the maker's screen framework: a screen owns its model, hands it the parameter the
// opener gives, and tells the opener when the model goes back.
using System;
using Avalonia.Controls.Primitives;

namespace Solribex.Apresentacao.Avalonia.Preview;

/// <summary>
/// What a screen's model takes from the framework.
/// </summary>
public interface IModeloApresentacao<in TParametro>
{
    /// <summary>
    /// Raised when the model leaves the screen.
    /// </summary>
    event EventHandler? Voltar;

    void Inicializar(TParametro parametro);
}

/// <summary>
/// A screen as whoever opens it sees it, whatever its model and parameter.
/// </summary>
public interface IApresentacao
{
    event EventHandler? Voltar;

    Type TipoParametro { get; }

    void Iniciar(object? parametro);
}

public abstract class UserControl<TModelo, TParametro, TResultado>
    : global::Avalonia.Controls.UserControl, IApresentacao
    where TModelo : class, IModeloApresentacao<TParametro>, new()
{
    protected UserControl()
    {
        ModeloApresentacao = new TModelo();
        ModeloApresentacao.Voltar += (_, e) => Voltar?.Invoke(this, e);
        DataContext = ModeloApresentacao;
    }

    public event EventHandler? Voltar;

    public TModelo ModeloApresentacao { get; }

    public TModelo ModeloData => ModeloApresentacao;

    public virtual bool IsValid => true;

    public Type TipoParametro => typeof(TParametro);

    public void Iniciar(object? parametro)
    {
        ModeloApresentacao.Inicializar((TParametro)parametro!);
        Inicializar();
    }

    protected virtual void Inicializar()
    {
    }

    protected virtual void ManipularTemplate(TemplateAppliedEventArgs e)
    {
    }

    protected override void OnApplyTemplate(TemplateAppliedEventArgs e)
    {
        base.OnApplyTemplate(e);
        ManipularTemplate(e);
    }
}
