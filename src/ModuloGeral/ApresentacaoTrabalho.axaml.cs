/*
 * Avalonia user control typed over ModeloApresentacaoVelocidadeSimulada and
 * IdentidadeTipoControlador that adds its own INotifyPropertyChanged event, raised through
 * OnPropertyChanged.
 */
using System.ComponentModel;
using Avalonia.LogicalTree;
using Solribex;
using Solribex.Apresentacao.Avalonia.Preview;
using Solribex.Maquina.Controladores.ModeloAplicacao.Fertil;
using Solribex.Maquina.Mensagens.ModuloControlador.TiposControlador.Dados;

namespace Solribex.Maquina.Controladores.Apresentacao.Fertil.Configuracao.ModuloGeral
{
    public partial class ApresentacaoTrabalho : UserControl<ModeloApresentacaoVelocidadeSimulada, IdentidadeTipoControlador, Void>, INotifyPropertyChanged
    {
        public ApresentacaoTrabalho()
        {
            // Loads the control's markup-defined content; named child elements are not available
            // before this call.
            InitializeComponent();
        }

        public event PropertyChangedEventHandler? PropertyChanged;


        /// <summary>
        /// Only defers to the base class, so tree attachment behaves as in the inherited
        /// UserControl.
        /// </summary>
        protected override void OnAttachedToLogicalTree(LogicalTreeAttachmentEventArgs e)
        {
            base.OnAttachedToLogicalTree(e);
        }

        protected void OnPropertyChanged(string propertyName)
        {
            // Does nothing when no handler is subscribed.
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
