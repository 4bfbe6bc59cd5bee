/// <summary>
/// Vehicle of the warriors: Overbike, Overboard, Overwing (VarG.vehiculesNames 1 to 3).
/// </summary>
public class Overvehicule
{
    public string nom;

    public static bool isOvervehicule(string nom)
    {
        for (int i = 1; i < VarG.vehiculesNames.Length; i++)
            if (VarG.vehiculesNames[i] == nom) return true;
        return false;
    }

    public override string ToString() { return nom; }
}
