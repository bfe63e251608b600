using Avalonia.Controls;
using Avalonia.Interactivity;
using Solribex.Apresentacao.Avalonia;
using Solribex.Apresentacao.Avalonia.Preview;
using Solribex.Framework.Infraestrutura.ModeloAplicacao.Evento.Dados;
using Solribex.Maquina.Controladores.ModeloAplicacao.Fertil;
using Solribex.Maquina.Controladores.ModeloAplicacao.Fertil.Resources;
using Solribex.Maquina.Mensagens;
using Solribex.Maquina.Mensagens.MensagemSessao;
using Solribex.Maquina.Mensagens.ModuloControlador.TiposControlador.Dados;

namespace Solribex.Maquina.Controladores.Apresentacao.Fertil.Configuracao.ModuloGeral
{
    /// <summary>
    /// Confirmation pop-up shown before a volume test. Cancel only closes the dialog; Test closes
    /// it and also raises the volume-test phase event, both bound to the same CloseDialogCommand in
    /// the markup.
    /// </summary>
    public class ApresentacaoTesteVolume : UserControl<ModeloApresentacaoTesteVolume, IdentidadeTipoControlador, Void>
    {
        #region Inicialização dos componentes

        private void IniciarTesteVolume_Click(object sender, RoutedEventArgs e)
        {
            // Signals only this control's device, through the shared application event instance,
            // to enter the TesteVolume phase; the dialog closes through the button's command, not
            // here.
            EventosAplicacao.Instancia.Disparar(new FaseDispositivoEventArgs(IdentificadorDispositivo, FaseFluxoProducao.TesteVolume));
        }
        #endregion
    }
}
