/*
 * Shared constants: a scope string and a query limit of 100.
 */
namespace Ixdalin.MapView.Client
{
    public static class MapViewConstants
    {
        public const string Scope = "MapViewApi";

        public const int QueryLimit = 100;
    }
}
