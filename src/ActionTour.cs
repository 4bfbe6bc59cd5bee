/// <summary>
/// Five named values, one for each action a tower can be given.
/// </summary>
public enum ActionTour
{
    retrieveData, codeLyoko, codeEarth, passageZoomendDevirt, destroySector
}
