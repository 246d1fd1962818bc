/*
 * Wraps each call to the proxied service, awaits Handle on any exception, then rethrows that same
 * exception.
 */
using Castle.DynamicProxy;

namespace Eltavo.Proxies;

public abstract class AbstractExceptionHandlerProxy<T> : AbstractProxy<T>, IExceptionHandlerProxy<T> where T : class, IProxiableService
{
    protected AbstractExceptionHandlerProxy(T service)
        : base(service)
    {

    }

    public override void Intercept(IInvocation invocation)
    {
        try
        {
            invocation.Proceed();
            var task = invocation.ReturnValue as Task;

            // Blocking on a returned task makes its fault reach the catch block here, not only
            // when the caller awaits it.
            task?.GetAwaiter().GetResult();
        }
        catch (Exception e)
        {
            Handle(e).Wait();
            throw;
        }
    }

    public abstract Task Handle(Exception exception);
}
