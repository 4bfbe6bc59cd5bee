/// <summary>
/// Energy costs.
/// </summary>
public static class DepensesEnergetiques
{
    public static class tour
    {
        /// <summary>
        /// energy a camp must hold in a tower to activate it and keep it
        /// </summary>
        public const int maintien = 20;
    }
}
