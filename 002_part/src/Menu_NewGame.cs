/*
 * A clickable menu entry that starts a new game. Clicking it resets the saved level, then Update
 * slides the entry from its start position toward a corrected destination. When the slide ends, it
 * launches a coroutine that hides the telescope views, fades out the music, cross-fades from the
 * menu camera to a second camera, plays a logo fade, hides the menu, records the mode and loads
 * the configured level. Awake must run first, because it finds every collaborator by object name.
 * Each wait in the sequence polls a flag on another component until that component clears it.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Menu_NewGame : MonoBehaviour {
public GameObject Menu_Objet;
public GameObject Menu_Load_Objet;
public Transform Menu_Depart;
public Transform Menu_Destination;
public float Menu_Deplacement_Temps;
/// <summary>
/// Axis letter for the destination correction. "X" and "Y" select those axes in either case, and
/// any other value, including "Z", adds Menu_Correction to z.
/// </summary>
public string Menu_Correction_Sens=@"Z";
public float Menu_Correction;
public string Charger_Niveaux_Objet_Nom=@"_o_Charger_Niveaux_0";
public string Niveau_NewGame=@"xxx";
public string Musique_Objet_Nom=@"_q_hauteur_0_First Person Controller_2";
public string Curseur_Gestion_Objet_Nom=@"_o_Curseur_Gestion_0";
public string Fade_Manager_Objet_Nom=@"_o_Fade_Manager_0";
public string Camera_Menu_Objet_Nom=@"Camera Menu";
public string Camera_Zero_Objet_Nom=@"camera_zero";
public string Cam0_Ecran_Noir_Fade_Objet_Nom=@"Ecran_Noir_Fade";
public string Cam0_Ecran_Logo_Fade_Objet_Nom=@"Ecran_Logo_Fade";
public string Cam0_telescope_vue_Objet_Nom=@"telescope_vue";
public string Cam0_telescope_vue_astronaute_Objet_Nom=@"telescope_vue_astronaute";
public bool Debug_SOR;
public bool Debug_On;
string nom_menu_niveau=@"xxx";
bool selected;
Vector3 menu_depart_pos;
Vector3 Menu_Destination_pos;
float select_depart;
Vector3 LEM_depart_pos;
Vector3 LEM_destination_pos;
Menu_1 script_Menu_1;
Menu_Load script_Menu_Load;
Fondu_Alpha_4 script_logo_Fondu_Alpha_4;
vues_telescope_retour_1 script_vues_telescope_retour_1;
descent_colliders_Menus script_descent_colliders_Menus;
Musique_Menus script_Musique_Menus;
GameObject curseur_gestion_objet;
Curseur_Gestion_1 script_Curseur_Gestion_1;
GameObject cam0_ecran_noir_fade_objet;
GameObject cam0_ecran_logo_fade_objet;
GameObject cam0_telescope_vue_objet;
GameObject cam0_telescope_vue_astronaute_objet;
GameObject fade_manager_objet;
CrossFade_1 script_CrossFade_1;
Charger_Niveau_1 script_Charger_Niveau_1;
GameObject charger_niveaux_objet;
GameObject camera_menu_objet;
Camera camera_menu;
GameObject camera_zero_objet;
Camera camera_zero;
GameObject musique_objet;
bool PAS_fin_fade;
int int_i;
/// <summary>
/// Cleared on the first click and never set back here, so later hover enter and exit calls stop
/// reaching Menu_Load.
/// </summary>
bool autorise_Enter_Exit=true;

public virtual void  Awake (){
nom_menu_niveau=Menu_Objet.name;
musique_objet=GameObject.Find(Musique_Objet_Nom);
script_Menu_1=(Menu_1)Menu_Objet.GetComponent(typeof(Menu_1));
script_Menu_Load=(Menu_Load)Menu_Load_Objet.GetComponent(typeof(Menu_Load));
curseur_gestion_objet=GameObject.Find(Curseur_Gestion_Objet_Nom);
script_Curseur_Gestion_1=(Curseur_Gestion_1)curseur_gestion_objet.GetComponent(typeof(Curseur_Gestion_1));
fade_manager_objet=GameObject.Find(Fade_Manager_Objet_Nom);
script_CrossFade_1=(CrossFade_1)fade_manager_objet.GetComponent(typeof(CrossFade_1));
charger_niveaux_objet=GameObject.Find(Charger_Niveaux_Objet_Nom);
script_Charger_Niveau_1=(Charger_Niveau_1)charger_niveaux_objet.GetComponent(typeof(Charger_Niveau_1));
camera_menu_objet=GameObject.Find(Camera_Menu_Objet_Nom);
camera_menu=(Camera)camera_menu_objet.GetComponent(typeof(Camera));
camera_zero_objet=GameObject.Find(Camera_Zero_Objet_Nom);
camera_zero=(Camera)camera_zero_objet.GetComponent(typeof(Camera));
cam0_ecran_noir_fade_objet=GameObject.Find(Cam0_Ecran_Noir_Fade_Objet_Nom);
cam0_ecran_logo_fade_objet=GameObject.Find(Cam0_Ecran_Logo_Fade_Objet_Nom);
script_logo_Fondu_Alpha_4=(Fondu_Alpha_4)cam0_ecran_logo_fade_objet.GetComponent(typeof(Fondu_Alpha_4));
cam0_telescope_vue_objet=GameObject.Find(Cam0_telescope_vue_Objet_Nom);
script_vues_telescope_retour_1=(vues_telescope_retour_1)cam0_telescope_vue_objet.GetComponent(typeof(vues_telescope_retour_1));
cam0_telescope_vue_astronaute_objet=GameObject.Find(Cam0_telescope_vue_astronaute_Objet_Nom);
// If the music object has no Musique_Menus, descent_colliders_Menus is fetched instead, and the
// launch coroutine then uses whichever one was found.
musique_objet=GameObject.Find(Musique_Objet_Nom);
script_Musique_Menus=(Musique_Menus)musique_objet.GetComponent(typeof(Musique_Menus));
if (script_Musique_Menus==null) {
script_descent_colliders_Menus=(descent_colliders_Menus)musique_objet.GetComponent(typeof(descent_colliders_Menus));
}
}

public virtual void  Start (){
menu_depart_pos=Menu_Depart.transform.localPosition;
Menu_Destination_pos=Menu_Destination.localPosition;
// Example: a destination z of 2 with a correction of 0.5 and Sens "z" gives a z of 2.5, and so
// would an unrecognised Sens such as "q".
switch (Menu_Correction_Sens){
case @"X":
{
Menu_Destination_pos.x=Menu_Destination_pos.x+Menu_Correction;
break ;
}
case @"x":
{
Menu_Destination_pos.x=Menu_Destination_pos.x+Menu_Correction;
break ;
}
case @"Y":
{
Menu_Destination_pos.y=Menu_Destination_pos.y+Menu_Correction;
break ;
}
case @"y":
{
Menu_Destination_pos.y=Menu_Destination_pos.y+Menu_Correction;
break ;
}
case @"Z":
{
Menu_Destination_pos.z=Menu_Destination_pos.z+Menu_Correction;
break ;
}
case @"z":
{
Menu_Destination_pos.z=Menu_Destination_pos.z+Menu_Correction;
break ;
}
default:
{
Menu_Destination_pos.z=Menu_Destination_pos.z+Menu_Correction;
break ;
}
}
}

public virtual void  Update (){
if (selected==true) {
// The interpolation factor is elapsed time divided by duration, so with a duration of 2 the entry
// is halfway after 1 second. Vector3.Lerp clamps the factor to 1, so the position lands exactly on
// the destination once the duration has passed.
transform.localPosition=Vector3.Lerp(menu_depart_pos,Menu_Destination_pos,(Time.time-select_depart)/Menu_Deplacement_Temps);
if (transform.localPosition==Menu_Destination_pos) {
// Clearing selected before starting the coroutine makes the launch sequence start only once per
// click.
selected=false;
StartCoroutine_Auto(fcn_Lancement_NewGame());
}
}
}

public virtual void  OnMouseDown (){
// Writes a saved level of 0 so the new game does not resume an earlier save.
ZDatabase.instance.WriteEnc(@"ZD_SAV_Niveau",0);
autorise_Enter_Exit=false;
script_Menu_Load.Efface_Icones_Load();
script_Menu_Load.fnc_selection_efface_autre(@"new game");
script_Menu_Load.Affiche_Enter_Bouton_NewGame();
// Snaps back to the start so each slide always begins from the same point.
transform.localPosition=menu_depart_pos;
select_depart=Time.time;
selected=true;
}

public virtual void  OnMouseEnter (){
script_Curseur_Gestion_1.fnc_curseur_normal();
if (autorise_Enter_Exit==true) script_Menu_Load.fnc_position_enter(@"new game");
}

public virtual void  OnMouseExit (){
script_Curseur_Gestion_1.fnc_curseur_main_ouverte();
if (autorise_Enter_Exit==true) script_Menu_Load.fnc_position_exit();
}

public virtual IEnumerator  fcn_Lancement_NewGame (){
cam0_telescope_vue_objet.renderer.enabled=false;
cam0_telescope_vue_astronaute_objet.renderer.enabled=false;
cam0_ecran_noir_fade_objet.renderer.enabled=true;
Color temp_color;
// The logo alpha is zeroed before its renderer is enabled, so it appears invisible until
// Fondu_Alpha_4 fades it.
temp_color=cam0_ecran_logo_fade_objet.renderer.material.color;
temp_color.a=0;
cam0_ecran_logo_fade_objet.renderer.material.color=temp_color;
cam0_ecran_logo_fade_objet.renderer.enabled=true;
if (script_Musique_Menus==null) script_descent_colliders_Menus.Pas_Musique_Fond_Boucle=true;
if (script_Musique_Menus!=null) script_Musique_Menus.Pas_Musique_Fond_Boucle=true;
// This flag is raised before the fade starts, so the wait below cannot end until CrossFade_1
// lowers it.
script_CrossFade_1.PAS_FIN_FadeOut=true;
StartCoroutine_Auto(script_CrossFade_1.FadeOutSound1(1f,(AudioSource)musique_objet.GetComponent(typeof(AudioSource))));
while (script_CrossFade_1.PAS_FIN_FadeOut)yield return null;
// InProgress is preset so the following wait does not pass before the cross-fade begins.
// LancerFade is dropped while both cameras are assigned and raised only afterwards.
script_CrossFade_1.InProgress=true;
script_CrossFade_1.LancerFade=false;
script_CrossFade_1.camera1=camera_menu;
script_CrossFade_1.camera2=camera_zero;
script_CrossFade_1.LancerFade=true;
while (script_CrossFade_1.InProgress)yield return null;
script_CrossFade_1.Cameras_Toutes_Enabled();
script_CrossFade_1.Camera_A_Utiliser(camera_zero.name);
script_CrossFade_1.Ecouteur_Actif(camera_zero.name);
// Triggers the logo fade and waits until Fondu_Alpha_4 resets this same flag.
script_logo_Fondu_Alpha_4.Lancer_Fade_IN_OUT=true;
while (script_logo_Fondu_Alpha_4.Lancer_Fade_IN_OUT)yield return null;
script_Menu_1.MenuCache();
// Mode "SOR" is stored only when Debug_SOR is set, otherwise "ENT".
if (Debug_SOR==true) {
ZDatabase.instance.WriteEnc("ZD_MODE","SOR");
} else
ZDatabase.instance.WriteEnc("ZD_MODE","ENT");
// The level name and progress bar setting are assigned before Lancer_ChargerNiveau. The wait then
// lasts until Charger_Niveau_1 clears ChargerNiveau_PAS_Fin.
script_Charger_Niveau_1.Niveau_A_Atteindre=Niveau_NewGame;
script_Charger_Niveau_1.Affichage_Barre=true;
script_Charger_Niveau_1.ChargerNiveau_PAS_Fin=true;
script_Charger_Niveau_1.Lancer_ChargerNiveau=true;
while (script_Charger_Niveau_1.ChargerNiveau_PAS_Fin)yield return null;
script_CrossFade_1.Cameras_Toutes_Enabled();
if (script_vues_telescope_retour_1!=null) script_vues_telescope_retour_1.OnMouseDown(); //Envoie retour vers le telescope
}
}
