/// <summary>
/// A named procedure of the supercomputer (see GestionnaireProcedures).
/// </summary>
public class Procedure
{
    public string nom;

    public Procedure(string newNom)
    {
        nom = newNom;
    }
}
