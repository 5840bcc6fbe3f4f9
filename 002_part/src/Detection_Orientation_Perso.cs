/*
 * Each frame, while Tester_Orientation is set or the ON_OFF_pwd component on Pwd_Verif_Objet
 * reports Password_OK, measures the angle between the first-person camera's forward direction and
 * the direction to A_Pointer_Objet. Under Angle_Max it sets Orientation_OK and SORTIE and shows a
 * clock-chosen frame on Signalisation_Objet. Otherwise it clears the flags and counters. Awake
 * caches the ON_OFF_pwd component, so Pwd_Verif_Objet must be assigned.
 */
using System;
using UnityEngine;

[Serializable]
public class Detection_Orientation_Perso : MonoBehaviour
{
    public Camera Frst_Person_Camera ;
    public Transform A_Pointer_Objet ;
    
    public float Angle_Max = 30.0f ;
    public bool Tester_Orientation = false ;
    public bool Orientation_OK = false ;
    
    public GameObject Pwd_Verif_Objet ;
    
    private Vector3 v3FromCamera ;
    private float angle ;
    
    public GameObject Signalisation_Objet ;
    public Texture2D [] frames ;
	public float framesPerSecond = 10.0f;
    public bool Boucle = false ;
    public bool Depart = false ;
    public bool SORTIE = false ;
    
    private int index ;
	
	private int index_total ;
	private int index_precedent ;
	private int index_image ;
	
	private bool enter = false;
	private bool exit = false ;
	
	private bool entree_OK = false ;
	
	private ON_OFF_pwd script_ON_OFF_pwd ;
	
    public void  Awake ()
    {
		index_total = (frames.Length - 1);	

		if (Pwd_Verif_Objet == null) Debug.Log("Pwd_Verif_Objet Null") ;
		script_ON_OFF_pwd = (ON_OFF_pwd) Pwd_Verif_Objet.GetComponent(typeof(ON_OFF_pwd)) ;
    }
    
    
    public void Update () 
    {
        bool entree_detectee = false ;
        bool orientation_detectee = false ;
        
        if( Tester_Orientation==true || script_ON_OFF_pwd.Password_OK==true )
        {
            v3FromCamera = A_Pointer_Objet.position - Frst_Person_Camera.transform.position ;
            // Vector3.Angle returns an unsigned angle in degrees from 0 to 180. With Angle_Max 30,
            // a target 20° off-centre passes and one 45° off-centre fails.
            angle = Vector3.Angle( v3FromCamera, Frst_Person_Camera.transform.forward );
            
            if(angle < Angle_Max){
                Orientation_OK = true ;
                entree_detectee = true ;
                orientation_detectee = true ;
            }
            
        	if(orientation_detectee == false){
				Orientation_OK = false ;
				enter = false ;
				exit = false ;
				entree_OK = false ;
				SORTIE = false ;
				index_image = 0 ;
				index = 0 ;
			}
			else{
				// Important otherwise a huge flickering if too fast frame rate.
				index = (int)(Time.time * framesPerSecond) ;
				
				// The frame index comes from the clock, not from a counter, so frames must not be
				// empty. At 10 frames per second, Time.time 3.47 gives 34, and with 8 frames 34 %
				// 8 = 2.
				index %= frames.Length ;
				
				if (entree_detectee == false)
				{
					if(index > index_precedent){
						renderer.material.mainTexture = frames[index_image] ;
                        index_image = index_image+1 ; // Passage a l'image suivante de la source
					}
					
					if(index_image>index_total){
						orientation_detectee = false ;
						index_image = 0 ;
						index = 0 ;
					}
					
					index_precedent = index ;
				}
				else{ //Animation Bloquante : Entrée pour Accès Limité.
					// The frame shown depends only on the clock, so the animation loops for as
					// long as the orientation holds, and SORTIE stays true.
					Signalisation_Objet.renderer.material.mainTexture = frames[index] ;
                    SORTIE = true ;
				}
			}
        }
    }
}
