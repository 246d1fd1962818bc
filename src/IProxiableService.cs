/*
 * Marker interface with no members; IDivider extends it.
 */
namespace Eltavo.Proxies;

public interface IProxiableService
{
}
