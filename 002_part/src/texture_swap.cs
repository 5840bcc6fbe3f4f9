/*
 * Flipbook animation that swaps the renderer's main texture. While Depart is false it only resets
 * its counters. In looping mode it shows the frame given by the clock. In one-shot mode it shows
 * the frames in order, one per clock tick, then clears Depart. Other components start it by
 * setting Depart.
 */
using UnityEngine;

public class texture_swap : MonoBehaviour{
    public Texture2D[] frames;
    public float framesPerSecond = 10.0f;
    public bool Boucle = true;
    public bool Depart;

    private int index = 0;
    private int index_total;
    private int index_precedent;
    private int index_image;
    
        public void Awake(){
        // Index of the last frame; an empty array gives -1.
        index_total = frames.Length - 1;
    }

    void Update(){     
        if(Depart == false){
            index_image = 0;
            index = 0;
        }else{
	        // The frame comes from time since startup, not since Depart was set. For example, 2.35
	        // s at 10 fps gives 23, which is frame 3 with 10 frames.
	        index = (int)(Time.time * framesPerSecond);
	        index = index % frames.Length;
            
            if(Boucle == false){
                // Steps only when the clock index rises, so a wrap from the last index back to 0
                // skips one step.
                if(index > index_precedent){
                    renderer.material.mainTexture = frames[index_image];
                    index_image ++;
                }
                if(index_image > index_total){
                    Depart = false;
                    index_image = 0;
                    index = 0;
                }
                index_precedent = index;
            }else{
                renderer.material.mainTexture = frames[index];
            }
        }
    }
}
