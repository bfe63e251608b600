/*
 * Drives the control's presentation model at two lifecycle points: initialization starts the test
 * with (true, false), and template application clears IsPoder unless IsManualOn is set, restarts
 * the test with (true, true), then loads settings.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Interactivity;
using Avalonia.Threading;
using Solribex.Apresentacao.Avalonia.PopUp;
using Solribex.Apresentacao.Avalonia.Preview;
using Solribex.Infraestrutura.Dependency;
using Solribex.Maquina.Controladores.ModeloAplicacao.Fertil;
using Solribex.Maquina.Controladores.ModeloAplicacao.Fertil.Resources;
using Solribex.Maquina.Mensagens.ModuloControlador.TiposControlador.Dados;
using Solribex.Mathematics.Model;

namespace Solribex.Maquina.Controladores.Apresentacao.Fertil.Configuracao.ModuloGeral;

public partial class ApresentacaoTesteRpmMaximo : UserControl<ModeloApresentacaoTesteRpmMaximo, IdentidadeTipoControlador, Void>
{
    protected override void Inicializar()
    {
        base.Inicializar();
        ModeloApresentacao.IniciarTeste(true, false);
    }

    protected override void ManipularTemplate(TemplateAppliedEventArgs e)
    {
        base.ManipularTemplate(e);

        // IsPoder is reset only when it is set while IsManualOn is false; otherwise it keeps its
        // value.
        if (ModeloApresentacao.IsPoder
            && ModeloApresentacao.IsManualOn == false)
        {
            ModeloApresentacao.IsPoder = false;
        }

        ModeloApresentacao.IniciarTeste(true, true);

        // Settings load last, after IsPoder is adjusted and the test is restarted.
        ModeloApresentacao.CarregarConfiguracoes();
    }
}
