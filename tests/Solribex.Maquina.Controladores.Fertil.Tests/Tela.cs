using System;
using System.IO;
using System.Linq;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Headless;
using Avalonia.Input;
using Avalonia.LogicalTree;
using Avalonia.Threading;
using Avalonia.VisualTree;
using Solribex.Apresentacao.Avalonia.Buttons;
using Solribex.Apresentacao.Avalonia.Inputs.TextBoxTypes;
using Solribex.Apresentacao.Avalonia.PopUp.DialogHostComp;
using Solribex.Maquina.Controladores.Apresentacao.Fertil.Aplicativo;
using Solribex.Maquina.Controladores.ModeloAplicacao;
using Solribex.Maquina.Controladores.Simulado;

[assembly: Avalonia.Headless.AvaloniaTestApplication(typeof(Solribex.Maquina.Controladores.Fertil.Tests.Tela))]

namespace Solribex.Maquina.Controladores.Fertil.Tests;

/// <summary>
/// Opens a screen the way the start does, over a fresh controller stand-in, and works it as an
/// operator would: clicks and typing go through the window's input.
/// </summary>
public sealed class Tela
{
    public static AppBuilder BuildAvaloniaApp() =>
        AppBuilder.Configure<Program.App>().UseHeadless(new AvaloniaHeadlessPlatformOptions());

    private Tela(string arquivo, Type tela, ControladorFertilSimulado? controlador = null)
    {
        Arquivo = arquivo;
        Controlador = controlador ?? new ControladorFertilSimulado(arquivo);
        GatewayProcesso.Instancia.Controlador = Controlador;
        Janela = Program.CriarJanela(tela);
        Janela.Closed += (_, _) => Fechada = true;
        Janela.Show();
        Dispatcher.UIThread.RunJobs();
    }

    public string Arquivo { get; }

    public ControladorFertilSimulado Controlador { get; }

    public Window Janela { get; }

    public bool Fechada { get; private set; }

    /// <summary>
    /// Opens the screen over a new device whose settings live in a new file.
    /// </summary>
    public static Tela Abrir<T>() => new(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json"), typeof(T));

    /// <summary>
    /// Opens the screen again, over a device restarted from the same file.
    /// </summary>
    public Tela Reabrir<T>() => new(Arquivo, typeof(T));

    public T Achar<T>(string nome) where T : Control =>
        Janela.GetLogicalDescendants().OfType<T>().First(c => c.Name == nome);

    public T Achar<T>(Func<T, bool> condicao) where T : Control =>
        Janela.GetVisualDescendants().OfType<T>().First(condicao);

    public void Clicar(Control controle)
    {
        var centro =
            controle.TranslatePoint(new Point(controle.Bounds.Width / 2, controle.Bounds.Height / 2), Janela)!.Value;
        Janela.MouseDown(centro, MouseButton.Left);
        Janela.MouseUp(centro, MouseButton.Left);
        Dispatcher.UIThread.RunJobs();
    }

    /// <summary>
    /// Replaces the text of the box inside the control by what the operator types.
    /// </summary>
    public void Digitar(Control controle, string texto)
    {
        var caixa = controle.GetVisualDescendants().OfType<TextBox>().First();
        Clicar(caixa);
        caixa.SelectAll();
        Janela.KeyPress(Key.Delete, RawInputModifiers.None, PhysicalKey.Delete, null);
        Janela.KeyTextInput(texto);
        Dispatcher.UIThread.RunJobs();
    }

    /// <summary>
    /// Presses the button of that text on the named popup.
    /// </summary>
    public void Responder(string popUp, string botao) =>
        Clicar(Achar<DialogHost>(popUp).GetVisualDescendants().OfType<VButton>().First(b => b.VText == botao));

    /// <summary>
    /// Lets simulated time pass on the device, step by step as the start's timer does.
    /// </summary>
    public void Avancar(double segundos)
    {
        for (var t = 0d; t < segundos; t += 0.1d)
        {
            Controlador.Avancar(TimeSpan.FromSeconds(0.1d));
        }
        Dispatcher.UIThread.RunJobs();
    }

    /// <summary>
    /// Opens another screen over the same device, still running: what it holds in memory stays.
    /// </summary>
    public Tela Seguir<T>() => new(Arquivo, typeof(T), Controlador);
}

public static class Caixas
{
    /// <summary>
    /// What the box inside a typed text box shows.
    /// </summary>
    public static string? TextoDigitado(this Control controle) =>
        controle.GetVisualDescendants().OfType<TextBox>().First().Text;

    /// <summary>
    /// The typed text box the screen describes so.
    /// </summary>
    public static TextBoxProperties Caixa(this Tela tela, string descricao) =>
        tela.Achar<TextBoxProperties>(c => c.VDescriptionText == descricao);
}
