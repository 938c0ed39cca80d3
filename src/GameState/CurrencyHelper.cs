/*
 * Keeps one static currency total that lasts across scene reloads.
 */
namespace GameState
{
    /// <summary>The player's currency.</summary>
    public static class CurrencyHelper
    {
        public static int Currency { get; private set; }

        public static void AddCurrency(int amount) => Currency += amount;
    }
}
