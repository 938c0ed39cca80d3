namespace Pawn.Player
{
    /// <summary>What the player's advanced modules enable.</summary>
    [System.Serializable]
    public class AdvancedModuleEffects
    {
        public bool pickupRangeLoot;
        public float lootAdditionalChance;
    }
}
