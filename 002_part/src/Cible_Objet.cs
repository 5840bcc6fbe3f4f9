/*
 * Keeps this object at the viewport coordinates of the object named A_Suivre_Objet_Nom, plus
 * Decalage, as seen by the main camera or by cameraToUse. It updates in LateUpdate, after
 * movement.
 */
using UnityEngine;

[System.Serializable]
public class Cible_Objet : MonoBehaviour {
public string A_Suivre_Objet_Nom = " ";
public Vector3 Decalage = Vector3.up;
public bool clampToScreen;
 public float clampBorderSize = 0.05f;
 public bool useMainCamera = true;
 public Camera cameraToUse;
 private Camera cam;
 private Transform a_suivre_objet;
 private Transform thisTransform;
 private Transform camTransform;
public virtual void Awake () {a_suivre_objet = GameObject.Find(A_Suivre_Objet_Nom).transform;}
 
public virtual void Start () {
	thisTransform = transform;
	if(useMainCamera) {
		cam = Camera.main;
	}else{
		cam = cameraToUse;
	}
	camTransform = cam.transform;
}
 
public virtual void LateUpdate () {
	if(clampToScreen) {
		Vector3 relativePosition = camTransform.InverseTransformPoint(a_suivre_objet.position);
		// Forcing camera-space depth to at least 1 projects objects behind the camera in front of
		// it. Afterwards x and y are clamped to stay clampBorderSize away from each viewport edge.
		relativePosition.z = Mathf.Max(relativePosition.z, 1.0f);
		thisTransform.position = cam.WorldToViewportPoint(camTransform.TransformPoint(relativePosition + (Decalage)));
		thisTransform.position = new Vector3(Mathf.Clamp(thisTransform.position.x, clampBorderSize, 1.0f - clampBorderSize), Mathf.Clamp(thisTransform.position.y, clampBorderSize, 1.0f - clampBorderSize), thisTransform.position.z);
	}else{
		thisTransform.position = cam.WorldToViewportPoint(a_suivre_objet.position + (Decalage));
	}
}
 
public virtual void Main () {}
}
