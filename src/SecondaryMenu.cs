/// <summary>
/// Six secondary menu choices, from actions to strategies, declared in order.
/// </summary>
public enum SecondaryMenu
{
    actions, emplacement, lyokowarriors, monsters, overvehicules, strategies
}
