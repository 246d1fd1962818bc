/*
 * Tests the proxies from three sides. The first test resolves them after discovery and checks
 * lifetime and registration. The second counts handled failures in redirected console output. The
 * third checks that a concrete class is refused as the proxied type.
 */
using Castle.DynamicProxy;
using Eltavo.Ioc;
using Eltavo.Proxies;
using Eltavo.Proxies.Extents;

using Microsoft.Extensions.DependencyInjection;

using Xunit;

namespace Eltavo.Proxies.Tests;

public class ProxyTests
{
    [Fact]
    public void DiscoveredProxiesAreTransient()
    {
        var services = new ServiceCollection();
        services.AddTransient<IDivider, Divider>();
        new ServiceDiscoverer(services, typeof(LoggingProxy).Assembly).DiscoverNabuDataServices();
        var provider = services.BuildServiceProvider();

        var first = provider.GetRequiredService<IExceptionHandlerProxy<IDivider>>();
        var second = provider.GetRequiredService<IExceptionHandlerProxy<IDivider>>();

        Assert.NotSame(first, second);
        // Compares types, not instances, so distinct wrapped objects still pass.
        Assert.Same(first.Service.GetType(), second.Service.GetType());
        // Discovery must also register LoggingProxy under IProxy<IDivider>.
        Assert.IsType<LoggingProxy>(provider.GetRequiredService<IProxy<IDivider>>());
        Assert.Equal(3, first.Service.Divide(21, 7));
    }

    [Fact]
    public void FailuresAreHandledOnceThenRethrown()
    {
        var output = new StringWriter();
        // Redirects console output so the lines LoggingProxy.Handle writes can be counted.
        Console.SetOut(output);
        var divider = new LoggingProxy(new Divider()).Service;

        Assert.Throws<DivideByZeroException>(() => divider.Divide(1, 0));
        // The returned task is discarded, so Throws passes only if the call throws before
        // returning a task.
        Action callAsync = () => divider.DivideAsync(1, 0);
        Assert.Throws<DivideByZeroException>(callAsync);
        // Split gives one more piece than there are markers: two "handled: " lines give three
        // pieces, and 3 - 1 = 2, one per failing call.
        Assert.Equal(2, output.ToString().Split("handled: ").Length - 1);
    }

    [Fact]
    public void ClassServiceIsRefused()
    {
        // The constructor must reject Divider because it is a class, not an interface.
        Assert.Throws<ArgumentException>(() => new ClassProxy(new Divider()));
    }

    private class ClassProxy : AbstractProxy<Divider>
    {
        public ClassProxy(Divider service)
            : base(service)
        {
        }

        public override void Intercept(IInvocation invocation) => invocation.Proceed();
    }
}
