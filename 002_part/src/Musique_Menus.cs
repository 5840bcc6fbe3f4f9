/*
 * Plays the menu music. Musique_Menu_Play starts the intro clip if one is set, then Update
 * switches the same audio source to the looping background clip once nothing is playing.
 * Pas_Musique_Fond_Boucle is the gate: true means no loop is waiting to start.
 */
using UnityEngine;

[System.Serializable]
public class Musique_Menus : MonoBehaviour {




 public AudioClip Musique_Intro;
 public float Musique_Delai_S;
 public AudioClip Musique_Fond_Boucle;
 public bool Pas_Musique_Fond_Boucle;
 public bool Pas_Fin_Fade;
 public bool Debug_On;
 private bool pas_Musique_Intro;
 private bool pas_musique_fond;
 private bool etat_Pas_Musique_Fond_Boucle;
 public Musique_Menus()
{
Pas_Fin_Fade = true;
}

//Use this for initialization
 public virtual void Awake() 	{
pas_Musique_Intro = false;
if (Musique_Intro == null) pas_Musique_Intro = true;
// Forced to true here, whatever the inspector held, so no loop starts before Musique_Menu_Play is
// called.
Pas_Musique_Fond_Boucle = true;
etat_Pas_Musique_Fond_Boucle = false;
if (Musique_Fond_Boucle == null) etat_Pas_Musique_Fond_Boucle = true;
}
 public virtual void Update() 	{
// With no intro clip the source is idle, so the loop starts on the next frame.
if (Pas_Musique_Fond_Boucle == false && gameObject.audio.isPlaying == false) 			{
Pas_Musique_Fond_Boucle = true;
gameObject.audio.loop = true;
gameObject.audio.volume = 1;
gameObject.audio.clip = Musique_Fond_Boucle;
gameObject.audio.Play();}
}

public virtual void Musique_Menu_Play(){
 		if (pas_Musique_Intro == false) {
 			gameObject.audio.clip = Musique_Intro;
 			gameObject.audio.Play();
 		}
 		Pas_Musique_Fond_Boucle = etat_Pas_Musique_Fond_Boucle;
}

public virtual void Main(){

}
}
