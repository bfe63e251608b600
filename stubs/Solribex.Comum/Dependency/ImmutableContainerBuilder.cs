// Stand-in for the maker's dependency container: registrations handed on to
// Microsoft.Extensions.DependencyInjection.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.DependencyInjection;

namespace Solribex.Infraestrutura.Dependency;

/// <summary>
/// A container built once from a fixed list of registrations.
/// </summary>
public abstract class ImmutableContainerBuilder
{
    protected ImmutableContainerBuilder(IEnumerable<ContainerRegistration> registrations)
    {
        Registrations = registrations.ToList();
    }

    public IReadOnlyList<ContainerRegistration> Registrations { get; }

    public IServiceProvider Build()
    {
        IServiceCollection servicos = new ServiceCollection();
        foreach (var registro in Registrations)
        {
            servicos.Add(new ServiceDescriptor(registro.Tipo, registro.Tipo, registro.Tempo));
        }
        return servicos.BuildServiceProvider();
    }

    protected static ContainerRegistration CreateTransient<T>() where T : class =>
        new(typeof(T), ServiceLifetime.Transient);
}

/// <summary>
/// One type the container creates, and how long an instance lives.
/// </summary>
public sealed record ContainerRegistration(Type Tipo, ServiceLifetime Tempo);
