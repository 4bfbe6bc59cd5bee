/// <summary>
/// Whether a menu line is being set up or was clicked.
/// </summary>
public enum BtnLineAction
{
    Init, Click
}
