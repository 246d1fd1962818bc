/*
 * Extension that adds this library's assembly to the definitions assemblies, then discovers
 * services marked with ProxyServiceAttribute using a transient lifetime.
 */
using Eltavo.Ioc;
using Eltavo.Proxies.Attributes;

using Microsoft.Extensions.DependencyInjection;

namespace Eltavo.Proxies.Extents;

public static class ServiceDiscovererExtent
{
    public static void DiscoverNabuDataServices(this ServiceDiscoverer serviceDiscoverer)
    {
        serviceDiscoverer.Context.DefinitionsAssemblies.Add(typeof(ProxyServiceAttribute).Assembly);
        serviceDiscoverer.DiscoveringServices<ProxyServiceAttribute>(ServiceLifetime.Transient);
    }
}
