// Stand-in for Eltavo.Miscellaneous's ServiceAttribute, which no registry serves.
using Microsoft.Extensions.DependencyInjection;

namespace Eltavo.Miscellaneous.Attributes;

public abstract class ServiceAttribute : Attribute
{
    protected ServiceAttribute(ServiceLifetime lifetime, bool inherited)
    {
    }
}
