/*
 * Crossfades camera1 into camera2 through ScreenWipe_V_Mic.use.CrossFade when LancerFade is set.
 * InProgress is visible to other scripts, and a private flag stops a second fade from overlapping
 * the first. Helpers enable one AudioListener or raise one camera by object name, enable all
 * cameras, fade an AudioSource out and stop it, and fade a Light in or out. Both fades share
 * startTime and clear a PAS_FIN_ flag at the end.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class CrossFade_1 : MonoBehaviour
{
	public float fadeTime = 2.0f;

	public bool Debug_On ;
	
	private bool swap = true;
	
	public Camera camera1 ;
	public Camera camera2 ;
	
	public bool LancerFade = false ;
	
	public bool InProgress ;
	// Callers set InProgress before LancerFade and wait for it to fall, so the fade in progress has its own flag.
	private bool fade_en_cours ;
	
	//--------------------
	private AudioListener [] ecouteurs ;
	private AudioListener ecouteur ;
	private AudioListener ecouteur_actif ;
	
	private string ecouteurs_liste = string.Empty ;
	private string ecouteur_marque_actif_d = string.Empty ;
	private string ecouteur_marque_actif_g = string.Empty ;
	
	
	private Camera [] cameras ;
	private Camera camera ;
	private Camera camera_active ;
	
	private string camera_active_objet_nom = "xxx" ;
	
	public bool PAS_FIN_FadeOut ;
	public bool PAS_FIN_LumiereFadeOut ;
	
	public void  Awake ()
	{
		// Afin d'eviter de demarrer directement le CorssFade a l'okazion d'un 'LancerFade' a true dans l'inspector.
		LancerFade = false ;
	}
	private string cameras_liste = string.Empty ;
	private string camera_marque_actif_d = string.Empty ;
	private string camera_marque_actif_g = string.Empty ;
	
	/// <summary>
	/// StartCoroutine runs DoFade up to its first yield at once, so LancerFade is cleared in the
	/// same frame and one setting of the flag starts one coroutine.
	/// </summary>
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
		if( fade_en_cours ) 
			yield break ;
		
		// Camera_A_Utiliser puts camera2 at depth 1 and every other active camera at 0, camera1
		// included. The next line lifts camera1 back to 1, so both fade cameras sit above the
		// rest.
		Camera_A_Utiliser (camera2.name) ;
		camera1.depth = 1.0f ;
		
		InProgress = true ;
		fade_en_cours = true ;
		
		yield return StartCoroutine(ScreenWipe_V_Mic.use.CrossFade(camera1, camera2, fadeTime));
		
		InProgress = false ;
		fade_en_cours = false ;
	}
	
	/// <summary>
	/// If no object has that name or it has no AudioListener, only a log line is written and no
	/// listener changes. Otherwise only that listener stays enabled and the list marks it:
	/// listeners A and B with B active give " - A - &gt;&gt; B &lt;&lt;".
	/// </summary>
	public void  Ecouteur_Actif (string ecouteur_actif_objet_nom )
	{
		ecouteurs =( AudioListener []) (GameObject.FindObjectsOfType( typeof(AudioListener)));
		
		GameObject ecouteur_actif_objet = GameObject.Find(ecouteur_actif_objet_nom);
		ecouteur_actif = ecouteur_actif_objet == null ? null : (AudioListener) ecouteur_actif_objet.GetComponent(typeof(AudioListener));
		
		if (ecouteur_actif==null){
			Debug.Log("CrossFade_1 - Ecouteur_Actif - PAS TROUVE") ;
		}
		else{
			ecouteurs_liste = "CrossFade_1 - Ecouteur_Actif - Liste des ecouteurs: " ;
			
			foreach (AudioListener ecouteur in ecouteurs)
			{
				if (ecouteur != ecouteur_actif)
				{
					ecouteur.enabled = false ;
					ecouteur_marque_actif_d = string.Empty ;
					ecouteur_marque_actif_g = string.Empty ;
				}
				else{
					ecouteur.enabled = true ;
					ecouteur_marque_actif_d = " <<" ;
					ecouteur_marque_actif_g = ">> " ;
				}
				
				ecouteurs_liste = ecouteurs_liste + " - " + ecouteur_marque_actif_g +
				ecouteur.name + ecouteur_marque_actif_d ;
			}
		}
	}
	
	/// <summary>
	/// Matches by name, so every active camera with that name gets depth 1. The list records each
	/// camera's enabled state, e.g. " - &gt;&gt; Cam2 / True &lt;&lt;".
	/// </summary>
	public void  Camera_A_Utiliser (string nom_camera_utilisee )
	{
		cameras =( Camera []) (GameObject.FindObjectsOfType( typeof(Camera)));
		
		cameras_liste = "CrossFade_1 - camera_Active - Liste des cameras: " ;
		
		foreach (Camera camera in cameras)
		{
			if( camera.name == nom_camera_utilisee)
	        {
				camera.depth = 1.0f ;
				camera_marque_actif_g = ">> " ;
				camera_marque_actif_d = " <<" ;
			}
			else{
				camera.depth = 0.0f ;
				camera_marque_actif_g = string.Empty ;
				camera_marque_actif_d = string.Empty ;
			}
			cameras_liste = cameras_liste + " - " + camera_marque_actif_g +
				camera.name + " / " + camera.enabled + camera_marque_actif_d;
	    }
	}
	
	public void  Cameras_Toutes_Enabled ()
	{
		cameras =( Camera []) (GameObject.FindObjectsOfType( typeof(Camera)));
		
		cameras_liste = "CrossFade_1 - Camera_Toutes_Enabled - Liste des cameras: " ;
		
		foreach (Camera camera in cameras)
		{
			camera.enabled = true ;
			cameras_liste = cameras_liste + " - " +
				camera.name + " / " + camera.enabled ;
	    }
	}
	
	
	private float volume_audio_source ;
	private float startTime ;
	
	/// <summary>
	/// Scales the starting volume by a factor sliding linearly from 1 to 0 over seconds. With
	/// volume 0.8 and 2 seconds, after 0.5 s the factor is 0.75 and the volume 0.6. Lerp clamps, so
	/// the loop ends on the first frame the factor hits 0.
	/// </summary>
	public IEnumerator  FadeOutSound1 ( float seconds, AudioSource audio_source ){

		volume_audio_source = audio_source.audio.volume ;
		startTime = Time.time ;
		bool PAS_fin_son_fade = true ;
		float volume_coeff ;
		
		while(PAS_fin_son_fade){
			volume_coeff = Mathf.Lerp( 1, 0, (Time.time - startTime)/seconds );
			audio_source.audio.volume = volume_audio_source * volume_coeff;
			if (!(volume_coeff > 0)) PAS_fin_son_fade = false ;
			yield return null;
		}
		
		PAS_FIN_FadeOut = false ;
		audio_source.audio.Stop() ;
	}
	
	private bool PAS_fin_lumiere_fade ;
	private float lumiere_intensite ;
	private float lumiere_coeff ;

	/// <summary>
	/// With Enleve true the intensity fades from its current value to 0; with false it rises from 0
	/// to intensite_arrivee. Over 4 seconds with a value of 2, after 1 s the factor is 0.75, giving
	/// 1.5 when fading out or 0.5 when fading in.
	/// </summary>
	public IEnumerator  FadeLumiere1 ( float seconds, Light light_source, bool  Enleve, float intensite_arrivee  ){

		if (Enleve==true) lumiere_intensite = light_source.intensity ;
		else lumiere_intensite = intensite_arrivee ;
		
		startTime = Time.time ;
		PAS_fin_lumiere_fade = true ;
		
		
		while(PAS_fin_lumiere_fade){
			lumiere_coeff = Mathf.Lerp( 1, 0, (Time.time - startTime)/seconds );
			if (Enleve==true) light_source.intensity = lumiere_intensite * lumiere_coeff;
			else light_source.intensity = lumiere_intensite * (1-lumiere_coeff);
			
			if (!(lumiere_coeff > 0)) PAS_fin_lumiere_fade=false ;
			yield return null;
		}
		
		PAS_FIN_LumiereFadeOut = false ;
	}
}
