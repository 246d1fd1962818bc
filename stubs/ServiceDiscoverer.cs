// Stand-in for Eltavo.Ioc's ServiceDiscoverer, which no registry serves.
using System.Reflection;

using Microsoft.Extensions.DependencyInjection;

namespace Eltavo.Ioc;

public class ServiceDiscoverer
{
    private readonly IServiceCollection services;
    private readonly Assembly[] assemblies;

    public ServiceDiscoverer(IServiceCollection services, params Assembly[] assemblies)
    {
        this.services = services;
        this.assemblies = assemblies;
    }

    public ServiceDiscovererContext Context { get; } = new ServiceDiscovererContext();

    public void DiscoveringServices<TAttribute>(ServiceLifetime lifetime) where TAttribute : Attribute
    {
        var definitions = Context.DefinitionsAssemblies.SelectMany(a => a.GetTypes())
            .Where(t => t.IsDefined(typeof(TAttribute), false)).ToHashSet();

        foreach (var type in assemblies.SelectMany(a => a.GetTypes()).Where(t => t.IsClass && !t.IsAbstract))
        {
            foreach (var contract in type.GetInterfaces())
            {
                if (definitions.Contains(contract.IsGenericType ? contract.GetGenericTypeDefinition() : contract))
                {
                    services.Add(new ServiceDescriptor(contract, type, lifetime));
                }
            }
        }
    }
}

public class ServiceDiscovererContext
{
    public List<Assembly> DefinitionsAssemblies { get; } = new List<Assembly>();
}
