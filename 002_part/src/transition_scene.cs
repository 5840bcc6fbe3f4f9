/*
 * Draws fadeTexture over the whole screen, fading from opaque to clear over fadeTime seconds after
 * a level loads. The component then destroys itself.
 */
using UnityEngine;

public class transition_scene: MonoBehaviour {
    public Texture2D fadeTexture;
    public int fadeTime = 3;
    public GameObject gameobject;
    private float startTime;
    
    void OnLevelWasLoaded() {
        startTime = Time.time;
    }
    
    void Update() {
         if (Time.time-startTime >= fadeTime){
         	Destroy(this);  
         }
    } 
    void OnGUI() {
	GUI.color = Color.white;
            // The alpha drops from 1 to 0 and is clamped after the end. With fadeTime 3 and 1.5 s
            // elapsed, it is 0.5. Before any level load, startTime is 0, so the time runs from
            // startup.
            float a = Mathf.Lerp(1f, 0, (Time.time-startTime) / fadeTime);  
            Color alphaTemp = GUI.color;
            alphaTemp.a = a;
            GUI.color = alphaTemp;
            GUI.DrawTexture (new Rect(0,0,Screen.width,Screen.height),fadeTexture); 
    }
}
