/*
 * Builds an interface proxy around the given service with this instance as interceptor, and
 * exposes it as Service.
 */
using Castle.DynamicProxy;

namespace Eltavo.Proxies;

public abstract class AbstractProxy<T> : IProxy<T> where T : class, IProxiableService
{
    /// <summary>
    /// Static, so each closed generic type shares one generator and its cache of generated proxy
    /// types.
    /// </summary>
    private static readonly ProxyGenerator Generator = new ProxyGenerator();

    public T Service { get; }

    protected AbstractProxy(T service)
    {
        if (typeof(T).IsInterface)
        {
            Service = Generator.CreateInterfaceProxyWithTarget(service, this);
        }
        else
        {
            throw new ArgumentException(typeof(T).FullName + " must be an interface !");
        }
    }


    public abstract void Intercept(IInvocation invocation);
}
