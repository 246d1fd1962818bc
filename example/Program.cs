/*
 * Registers Divider as the IDivider service, lets ServiceDiscoverer scan the assembly holding
 * Divider, and resolves an exception-handler proxy for IDivider. It then divides the first
 * argument by each later argument through the proxy's Service, printing each result or the failing
 * exception's type name. LoggingProxy is the handler here: it prints each exception's message.
 */
using Eltavo.Ioc;
using Eltavo.Proxies;
using Eltavo.Proxies.Extents;

using Microsoft.Extensions.DependencyInjection;

var services = new ServiceCollection();
services.AddTransient<IDivider, Divider>();
new ServiceDiscoverer(services, typeof(Divider).Assembly).DiscoverNabuDataServices();
var proxy = services.BuildServiceProvider().GetRequiredService<IExceptionHandlerProxy<IDivider>>();
// Runs outside the try, so a missing or non-numeric first argument ends the program.
var dividend = int.Parse(args[0]);

foreach (var divisor in args.Skip(1))
{
    try
    {
        var b = int.Parse(divisor);
        // Both calls go through the proxy's Service; .Result blocks until the async division
        // finishes.
        Console.WriteLine($"{dividend} / {b} = {proxy.Service.Divide(dividend, b)}, async {proxy.Service.DivideAsync(dividend, b).Result}");
    }
    catch (Exception e)
    {
        // Prints the raw argument because parsing may have failed, so "x" shows as "x failed:
        // FormatException".
        Console.WriteLine($"{dividend} / {divisor} failed: {e.GetType().Name}");
    }
}

public interface IDivider : IProxiableService
{
    int Divide(int a, int b);

    Task<int> DivideAsync(int a, int b);
}

public class Divider : IDivider
{
    public int Divide(int a, int b) => a / b;

    public Task<int> DivideAsync(int a, int b) => Task.Run(() => a / b);
}

public class LoggingProxy : AbstractExceptionHandlerProxy<IDivider>
{
    public LoggingProxy(IDivider service)
        : base(service)
    {
    }

    /// <summary>
    /// Nothing is awaited, so it returns an already completed task.
    /// </summary>
    public override Task Handle(Exception exception)
    {
        Console.WriteLine("handled: " + exception.Message);
        return Task.CompletedTask;
    }
}
