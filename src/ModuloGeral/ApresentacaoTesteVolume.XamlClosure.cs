/*
 * Builds the data template used by the test volume presentation control, leaving its content to a
 * second builder, Build_6, which runs later through a deferred factory. Build_5 wraps the given
 * service provider in a context and pushes the template as the current parent while the factory is
 * attached. It then pops the template and returns it.
 */
#pragma warning disable CS1591, CS0169, CS0414
namespace Solribex.Maquina.Controladores.Apresentacao.Fertil.Configuracao.ModuloGeral
{
    /// <summary>
    /// Componente de apresentação do teste de volume.
    /// </summary>
    public partial class ApresentacaoTesteVolume : Solribex.Apresentacao.Avalonia.Preview.UserControl<global::Solribex.Maquina.Controladores.ModeloAplicacao.Fertil.ModeloApresentacaoTesteVolume, global::Solribex.Maquina.Mensagens.ModuloControlador.TiposControlador.Dados.IdentidadeTipoControlador, Void>
    {
        private partial class XamlClosure_7
        {
            /// <summary>
            /// The unsafe modifier is required because a function pointer to Build_6 is taken
            /// below.
            /// </summary>
            public unsafe static object Build_5(global::System.IServiceProvider param)
            {
                global::CompiledAvaloniaXaml.XamlIlContext.Context<global::Solribex.Maquina.Controladores.Apresentacao.Fertil.Configuracao.ModuloGeral.ApresentacaoTesteVolume> context = CreateContext(param);
                global::Avalonia.Markup.Xaml.Templates.DataTemplate obj = new global::Avalonia.Markup.Xaml.Templates.DataTemplate();
                global::Avalonia.Markup.Xaml.Diagnostics.XamlSourceInfo.SetXamlSourceInfo((object)obj, new global::Avalonia.Markup.Xaml.Diagnostics.XamlSourceInfo(106, 10, "C:\\Gitlab-Runner\\workspaces\\pwsh\\builds\\DMLxy7P81\\0\\maquina\\controladores\\fertil\\src\\5. Apresentacao\\Apresentacao.Fertil.Configuracao\\ModuloGeral/ApresentacaoTesteVolume.axaml"));
                global::Avalonia.Markup.Xaml.Templates.DataTemplate variable0 = obj;
                context.PushParent(variable0);
                // Content is not built here; the factory calls Build_6 with this context when the
                // template's content is requested, producing a Control.
                variable0.Content = (object)global::Avalonia.Markup.Xaml.XamlIl.Runtime.XamlIlRuntimeHelpers.DeferredTransformationFactoryV3<global::Avalonia.Controls.Control>((nint)(delegate*<global::System.IServiceProvider, object>)&Build_6, (global::System.IServiceProvider)context);
                // Pops the template pushed above, so the parent stack is balanced before the
                // template is returned.
                context.PopParent();
                return (object)variable0;
            }
        }
    }
}
#pragma warning restore CS1591, CS0169, CS0414
