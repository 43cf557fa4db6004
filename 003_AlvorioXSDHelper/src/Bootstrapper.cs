// Stand-in for the hidden-string runtime's bootstrapper that XSDCommonHelper resets.
// It decodes nothing and keeps no state, so the reset has nothing to clear.
namespace Alvorio.XSDHelper
{
    internal sealed class Bootstrapper
    {
        internal static readonly Bootstrapper Instance = new Bootstrapper();

        internal void UNSuVeJzn0sOX()
        {
        }
    }
}
