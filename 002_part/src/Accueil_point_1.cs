/// <summary>
/// Holds an inspector-set level name, empty by default, and a GameObject reference; its Awake does
/// nothing.
/// </summary>
[System.Serializable]
public class Accueil_point_1 : UnityEngine.MonoBehaviour
{
	public string Nom_Niveau_Suivant;
	public UnityEngine.GameObject Point_Suspension_Objet;
	public Accueil_point_1()
	{
		this.Nom_Niveau_Suivant = string.Empty;
	}
	public virtual void Awake()
	{
	}
}
