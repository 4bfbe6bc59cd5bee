public enum TypeMenu
{
    /// <summary>
    /// An unset field holds principal (0).
    /// </summary>
    principal, secondaire, secondaireD
}
