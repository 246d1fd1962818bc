/*
 * Interceptor contract exposing the proxy through which service calls pass.
 */
using Eltavo.Proxies.Attributes;

using Castle.DynamicProxy;

namespace Eltavo.Proxies;

[ProxyService]
public interface IProxy<T> : IInterceptor where T : class, IProxiableService
{
    T Service { get; }
}
