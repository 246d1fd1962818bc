/*
 * Service attribute preset to pass a transient lifetime and true to its base.
 */
using Eltavo.Miscellaneous.Attributes;

using Microsoft.Extensions.DependencyInjection;

namespace Eltavo.Proxies.Attributes;

public class ProxyServiceAttribute
    : ServiceAttribute
{
    public ProxyServiceAttribute()
        : base(ServiceLifetime.Transient, true)
    {
    }
}
