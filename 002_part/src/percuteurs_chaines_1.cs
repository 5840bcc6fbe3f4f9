/*
 * Moves Percu_Objet back and forth along X between its starting x plus and minus
 * Percu_DeplacementX, at Percu_VitesseX units per second.
 */
using UnityEngine;

[System.Serializable]
public class percuteurs_chaines_1 : MonoBehaviour
{
    public GameObject Percu_Objet;
    public float Percu_VitesseX;
    public float Percu_DeplacementX;
	
	private int sens = 1;
	private float poschaine_AX;
	private float poschaine_BX;

	
	public virtual void Awake()
	{
		poschaine_AX = Percu_Objet.transform.localPosition.x + Percu_DeplacementX;
		poschaine_BX = Percu_Objet.transform.localPosition.x - Percu_DeplacementX;
	}
	
	public virtual void Update()
	{
        // Motion runs only while this object's world position is exactly the origin. The direction
        // flips once the striker reaches either bound, so it can pass a bound by up to one frame's
        // step.
        if ((new Vector3(0.0f, 0.0f, 0.0f) == transform.position))
        {
            if (sens > 0)
            {
                if ((Percu_Objet.transform.localPosition.x >= poschaine_AX)) sens = -1; //on change le sens
            }else{
                if ((Percu_Objet.transform.localPosition.x <= poschaine_BX)) sens = 1;
            }
            Percu_Objet.transform.Translate(sens * Time.deltaTime * Percu_VitesseX, 0, 0);


        }
	}
}
