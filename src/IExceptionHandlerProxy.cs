/*
 * Proxy contract adding an asynchronous handler for exceptions thrown by the service.
 */
using Eltavo.Proxies.Attributes;

namespace Eltavo.Proxies;

[ProxyService]
public interface IExceptionHandlerProxy<T> : IProxy<T> where T : class, IProxiableService
{
    Task Handle(Exception exception);
}
