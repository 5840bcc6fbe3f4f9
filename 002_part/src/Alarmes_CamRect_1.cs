/// <summary>
/// Sizes the viewport of the camera on this object so the alarm view keeps the width it would have
/// on a LargeurEcranBase by HauteurEcranBase screen, corrected for the actual screen's aspect
/// ratio. The height stays fixed at Hauteur_Coef_Base. Start is public, and Alarmes_gros_plan calls
/// it again on each click.
/// </summary>
[System.Serializable]
public class Alarmes_CamRect_1 : UnityEngine.MonoBehaviour
{
	public float LargeurEcranBase;
	public float HauteurEcranBase;
	public float Largeur_Coef_Base;
	public float Hauteur_Coef_Base;
	private float largeur_coef;
	private float largeur_ecran;
	private float hauteur_ecran;
	private float base_aspect_ratio;
	private float rapport_L_sur_H_ecran;
	public Alarmes_CamRect_1()
	{
		this.LargeurEcranBase = 1280F;
		this.HauteurEcranBase = 854F;
		this.Largeur_Coef_Base = 0.55F;
		this.Hauteur_Coef_Base = 0.302F;
	}
	public virtual void Start()
	{
		this.largeur_ecran = UnityEngine.Screen.width;
		this.hauteur_ecran = UnityEngine.Screen.height;
		this.base_aspect_ratio = (this.LargeurEcranBase + 0) / (this.HauteurEcranBase + 0);
		this.rapport_L_sur_H_ecran = this.largeur_ecran / this.hauteur_ecran;
		// Example: the base ratio 1280 / 854 is about 1.499. On a 1920x1080 screen the ratio is
		// 1.778, so the width is 0.55 × 1.499 / 1.778, about 0.464 of the screen.
		this.largeur_coef = (this.Largeur_Coef_Base * this.base_aspect_ratio) / this.rapport_L_sur_H_ecran;
		// Camera.rect is a struct, so a copy is edited and then assigned back. Changing only the
		// copy would leave the camera's viewport as it was.
		UnityEngine.Rect rect = this.transform.camera.rect;
		rect.width = this.largeur_coef;
		this.transform.camera.rect = rect;
		UnityEngine.Rect rect_2 = this.transform.camera.rect;
		rect_2.height = Hauteur_Coef_Base;
		this.transform.camera.rect = rect_2;
	}
}
