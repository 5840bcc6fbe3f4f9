using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class CrossFade_LEMInt_Black : MonoBehaviour
{
	public float fadeTime = 2.0f;
	
	private bool swap = true;
	
	public Camera camera1 = null ;
	public Camera camera2 = null ;
	
	public bool LancerFade = false ;
	
	public bool InProgress ;
	
	public void  Awake ()
	{
		// Afin d'eviter de demarrer directement le CorssFade a l'okazion d'un 'LancerFade' a true dans l'inspector.
		LancerFade = false ;
	}
	
	public void  Update (){
		if (LancerFade==true)
		{
			StartCoroutine( DoFade() );
		}
	}
	
	public IEnumerator DoFade ()
	{
		// Pour permettre de relancer LancerFade par code ou controle externe dans l Inspector
		// car si par inspector, il restera a 'true' quand en ne rentre pas la balise ci-dessous.
		LancerFade = false ;
		
		// Ne pas relancer le fade s'il y a deja un fade d'en cours.
		if( InProgress ) 
			yield break ;
		
		InProgress = true ;
		
		yield return StartCoroutine(ScreenWipe_V_Mic.use.CrossFade(camera1, camera2, fadeTime));
		
		InProgress = false ;
	}
}
