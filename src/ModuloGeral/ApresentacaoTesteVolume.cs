using System;
using System.CodeDom.Compiler;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Data;
using Avalonia.Media;
using Avalonia.Interactivity;
using Avalonia.LogicalTree;
using Solribex.Apresentacao.Avalonia.Preview;
using Solribex.Maquina.Controladores.ModeloAplicacao.Fertil;
using Solribex.Maquina.Mensagens.ModuloControlador.TiposControlador.Dados;
using System.Diagnostics.CodeAnalysis;

namespace Solribex.Maquina.Controladores.Apresentacao.Fertil.Configuracao.ModuloGeral;

public partial class ApresentacaoTesteVolume : UserControl<ModeloApresentacaoTesteVolume, IdentidadeTipoControlador, Void>
{
    [GeneratedCode("Avalonia.Generators.NameGenerator.InitializeComponentCodeGenerator", "11.3.12.0")]
    internal global::Solribex.Apresentacao.Avalonia.Headers.VHeader BarraStatus;
    
    [GeneratedCode("Avalonia.Generators.NameGenerator.InitializeComponentCodeGenerator", "11.3.12.0")]
    internal global::Solribex.Apresentacao.Avalonia.ProgressBars.VProgressBar ProgressBar;
    
    [GeneratedCode("Avalonia.Generators.NameGenerator.InitializeComponentCodeGenerator", "11.3.12.0")]
    internal global::Solribex.Apresentacao.Avalonia.Buttons.VButton PararButton;
    
    [GeneratedCode("Avalonia.Generators.NameGenerator.InitializeComponentCodeGenerator", "11.3.12.0")]
    internal global::Solribex.Apresentacao.Avalonia.Buttons.VButton IniciarButton;
    
    [GeneratedCode("Avalonia.Generators.NameGenerator.InitializeComponentCodeGenerator", "11.3.12.0")]
    internal global::Solribex.Apresentacao.Avalonia.PopUp.DialogHostComp.DialogHost PerigoPopUp;
    
    [GeneratedCode("Avalonia.Generators.NameGenerator.InitializeComponentCodeGenerator", "11.3.12.0")]
    internal global::Solribex.Apresentacao.Avalonia.PopUp.DialogHostComp.DialogHost IniciarTestePopup;
    
    [GeneratedCode("Avalonia.Generators.NameGenerator.InitializeComponentCodeGenerator", "11.3.12.0")]
    internal global::Solribex.Apresentacao.Avalonia.PopUp.DialogHostComp.DialogHost FinalizadoPopUp;
    
    [GeneratedCode("Avalonia.Generators.NameGenerator.InitializeComponentCodeGenerator", "11.3.12.0")]
    internal global::Solribex.Apresentacao.Avalonia.PopUp.DialogHostComp.DialogHost SalvarTestePopUp;
    public ApresentacaoTesteVolume() { InitializeComponent(true); }
    
    protected override void OnLoaded(RoutedEventArgs e)
    {
        base.OnLoaded(e);
        IniciarTestePopup.DialogClosing += HabilitarBotoes;
        ModeloApresentacao.ShowPopUpTesteFinalizado = FinalizadoPopUp.OpenDialogCommand;
    }
    

    protected override void OnDetachedFromLogicalTree(LogicalTreeAttachmentEventArgs e)
    {
        base.OnDetachedFromLogicalTree(e);
        IniciarTestePopup.DialogClosing -= HabilitarBotoes;
        ProgressBar.StopCommand.Execute(null);
    }

    private void PararTeste_Click(object? sender, RoutedEventArgs routedEventArgs)
    {
        ModeloApresentacao.ComandoPararTesteFertilPeso.Execute(null);
        ProgressBar.StopCommand.Execute(null);
    }

    private void AbrirPopUpAtencao_Click(object? sender, RoutedEventArgs e) => IniciarTestePopup.OpenDialogCommand.Execute(null);

    private void IniciarTesteVolume_Click(object? sender, RoutedEventArgs e) => ModeloApresentacao.ComandoIniciarTesteFertilPeso.Execute(null);

    private void HabilitarBotoes(object? sender,Solribex.Apresentacao.Avalonia.PopUp.DialogHostComp.DialogClosingEventArgs e) => ModeloApresentacao.TesteInicializado = false;

    [GeneratedCode("Avalonia.Generators.NameGenerator.InitializeComponentCodeGenerator", "11.3.12.0")]
    [ExcludeFromCodeCoverage]
    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
        {
            InitializeComponent();
        }
        var nameScope = this.FindNameScope();
        BarraStatus = nameScope?.Find<global::Solribex.Apresentacao.Avalonia.Headers.VHeader>("BarraStatus");
        ProgressBar = nameScope?.Find<global::Solribex.Apresentacao.Avalonia.ProgressBars.VProgressBar>("ProgressBar");
        PararButton = nameScope?.Find<global::Solribex.Apresentacao.Avalonia.Buttons.VButton>("PararButton");
        IniciarButton = nameScope?.Find<global::Solribex.Apresentacao.Avalonia.Buttons.VButton>("IniciarButton");
        PerigoPopUp = nameScope?.Find<global::Solribex.Apresentacao.Avalonia.PopUp.DialogHostComp.DialogHost>("PerigoPopUp");
        IniciarTestePopup = nameScope?.Find<global::Solribex.Apresentacao.Avalonia.PopUp.DialogHostComp.DialogHost>("IniciarTestePopup");
        FinalizadoPopUp = nameScope?.Find<global::Solribex.Apresentacao.Avalonia.PopUp.DialogHostComp.DialogHost>("FinalizadoPopUp");
        SalvarTestePopUp = nameScope?.Find<global::Solribex.Apresentacao.Avalonia.PopUp.DialogHostComp.DialogHost>("SalvarTestePopUp");
    
    }
}
