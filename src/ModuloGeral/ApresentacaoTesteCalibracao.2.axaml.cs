using System;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.Markup.Xaml;
using Avalonia.Threading;
using Solribex.Apresentacao.Avalonia;
using Solribex.Apresentacao.Avalonia.Preview;
using Solribex.Maquina.Controladores.ModeloAplicacao.Fertil;
using Solribex.Maquina.Controladores.ModeloAplicacao.ServicoAplicacao;
using Solribex.Maquina.Mensagens.ModuloControlador.TiposControlador.Dados;

namespace Solribex.Maquina.Controladores.Apresentacao.Fertil.Configuracao.ModuloGeral
{
    public partial class ApresentacaoTesteCalibracao : UserControl<ModeloApresentacaoTesteCalibracao, IdentidadeTipoControlador, Void>
    {
        /// <summary>
        /// Runs on the dialog's own button, which also fires PerigoPopUp's CloseDialogCommand, so
        /// closing and this handler happen on the same press.
        /// </summary>
        private void AbrirPopUpAtencao_Click(object sender, RoutedEventArgs e)
        {
            Ajax.Dispatch(
                async () =>
                {
                    // The dialog result is discarded; only the show call matters here.
                    _ = await PerigoPopUp.ShowAsync();
                },
                DispatcherPriority.Normal);
        }
    }
}
