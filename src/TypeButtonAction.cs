public enum TypeButtonAction
{
    /// <summary>
    /// none is 0, so an unset field means no action.
    /// </summary>
    none, retrieveData, entrerTour, sortirTour, changeSector, codeLyoko, codeEarth
}
