/*
 * Reads the first argument as a screen's type name and looks it up among the container's
 * registrations. When nothing matches, it prints the registered names and exits with 1. Otherwise
 * it starts Avalonia with a classic desktop lifetime. Once the framework is ready, App creates the
 * simulated controller over the settings file, publishes it through GatewayProcesso, advances it
 * on a timer and opens the chosen screen as the main window. The screen type passes from Main to
 * App through a static field.
 */
using System;
using System.IO;
using System.Linq;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Styling;
using Avalonia.Themes.Fluent;
using Avalonia.Threading;
using Microsoft.Extensions.DependencyInjection;
using Solribex.Apresentacao.Avalonia.Preview;
using Solribex.Maquina.Controladores.Apresentacao.Fertil.Configuracao.DependencyInversion;
using Solribex.Maquina.Controladores.ModeloAplicacao;
using Solribex.Maquina.Controladores.Simulado;
using Solribex.Maquina.Mensagens.ModuloControlador.TiposControlador.Dados;

namespace Solribex.Maquina.Controladores.Apresentacao.Fertil.Aplicativo;

/// <summary>
/// Starts one screen, named by its class, over the controller stand-in.
/// </summary>
public static class Program
{
    /// <summary>
    /// The setting that names the file where the controller keeps its settings.
    /// </summary>
    public const string VariavelArquivo = "CONTROLADOR_FERTIL_ARQUIVO";

    /// <summary>
    /// Set by Main before the app starts; App reads it with the null-forgiving operator because
    /// Main has already returned 1 for null.
    /// </summary>
    private static Type? _tela;

    public static int Main(string[] args)
    {
        // Matching is exact and case-sensitive against Type.Name; with no argument FirstOrDefault
        // gives null, which matches no type.
        _tela = ProcurarTela(args.FirstOrDefault());
        if (_tela == null)
        {
            Console.Error.WriteLine(
                "Informe uma tela: " + string.Join(", ", Telas.Registrations.Select(r => r.Tipo.Name)));
            return 1;
        }
        return AppBuilder.Configure<App>().UsePlatformDetect().WithInterFont().StartWithClassicDesktopLifetime(args);
    }

    public static ApresentacaoFertilConfiguracaoContainerRegistration Telas { get; } = new();

    public static Type? ProcurarTela(string? nome) =>
        Telas.Registrations.Select(r => r.Tipo).FirstOrDefault(tipo => tipo.Name == nome);

    /// <summary>
    /// Opens the screen in a window, handing it the controller's identity (or every controller's,
    /// where the screen takes them all); the screen's back closes the window.
    /// </summary>
    public static Window CriarJanela(Type tela)
    {
        var apresentacao = (IApresentacao)Telas.Build().GetRequiredService(tela);
        // Needs at least one controller, since a single-identity screen takes index 0.
        var controladores = GatewayProcesso.Instancia.Controlador.Controladores;
        // A screen whose parameter type is the identity array gets every controller; any other
        // screen gets only the first.
        apresentacao.Iniciar(apresentacao.TipoParametro == typeof(IdentidadeTipoControlador[])
            ? controladores.ToArray()
            : controladores[0]);
        var janela = new Window { Title = tela.Name, Width = 1280, Height = 800, Content = apresentacao };
        apresentacao.Voltar += (_, _) => janela.Close();
        return janela;
    }

    /// <summary>
    /// An unset or empty variable falls back to controlador-fertil.json under LocalApplicationData;
    /// the property pattern also rejects null.
    /// </summary>
    private static string Arquivo() =>
        Environment.GetEnvironmentVariable(VariavelArquivo) is { Length: > 0 } arquivo
            ? arquivo
            : Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "controlador-fertil.json");

    public class App : Application
    {
        public override void Initialize()
        {
            RequestedThemeVariant = ThemeVariant.Dark;
            Styles.Add(new FluentTheme());
        }

        public override void OnFrameworkInitializationCompleted()
        {
            // Only the desktop lifetime gets a controller and a window.
            if (ApplicationLifetime is IClassicDesktopStyleApplicationLifetime desktop)
            {
                var controlador = new ControladorFertilSimulado(Arquivo());
                // Must happen before CriarJanela, because the screen and its models reach the
                // controller through GatewayProcesso.
                GatewayProcesso.Instancia.Controlador = controlador;
                var passo = TimeSpan.FromMilliseconds(100);
                // Every tick advances the simulation by the fixed 100 ms, not by the real elapsed
                // time. Returning true keeps the timer running.
                DispatcherTimer.Run(() => { controlador.Avancar(passo); return true; }, passo);
                desktop.MainWindow = CriarJanela(_tela!);
            }
            base.OnFrameworkInitializationCompleted();
        }
    }
}
