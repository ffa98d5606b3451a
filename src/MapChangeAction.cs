/*
 * Three change kinds, numbered 0, 1 and 2 in declaration order.
 */
namespace Ixdalin.MapView.Client
{
    public enum MapChangeAction
    {
        Added,
        Modified,
        Removed
    }
}
