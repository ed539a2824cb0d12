/*
 * Animates the options menu in and out with iTween and AlphaScript.AlphFade, and switches between
 * its About, Credits and Controls panels. Options_In opens on the About panel by calling Abt_In,
 * and its five buttons pop in 0.05 s apart, starting at 0.75 s. Each tab method reports the chosen
 * tab to MenuManager through Check_OptBtns, grows its own panel after 0.1 s and shrinks the other
 * two at once. Options_Out shrinks all three panels and the buttons together.
 */
using UnityEngine;

public class Tween_Opt : MonoBehaviour {

	/// <summary>
	/// Assigned in Awake; other scripts call the transition and tab methods through it.
	/// </summary>
	public static  Tween_Opt  myScript;
	
	public GameObject Ttl;
	public GameObject BG;
	public GameObject Btn_Back;
	
	public GameObject Btn_About;
	public GameObject Btn_Mg;
	public GameObject Btn_Sound;
	public GameObject Btn_Credtis;
	public GameObject Btn_Ctrl;
	
	public GameObject TopBar;
	public GameObject DownBar;
	public GameObject Icon;
	
	public GameObject Panle_About;
	public GameObject Panel_Credits;
	public GameObject Panel_Controls;
	
	public Sprite Sprite_AbtGrey;
	public Sprite Sprite_AbtYellow;
	public Sprite Sprite_CreditGrey;
	public Sprite Sprite_CreditYellow;
	public Sprite Sprite_CtrlGrey;
	public Sprite Sprite_CtrlYellow;
	
	void Awake(){
		myScript=this;
		}
	
	public void Options_In () {
		AlphaScript.AlphFade(BG.gameObject, 1, 1f, 0, iTween.EaseType.linear , true); 
		
		AlphaScript.AlphFade(Ttl.gameObject, 1, 1f, 0, iTween.EaseType.linear , true); 
		iTween.ScaleTo(Ttl.gameObject, iTween.Hash("x", 1, "y", 1, "time", 1f, "delay", 0,"easetype", iTween.EaseType.easeOutBounce));
		
		AlphaScript.AlphFade(DownBar.gameObject, 1, 1f, 0, iTween.EaseType.linear , true); 
		iTween.MoveTo(DownBar.gameObject, iTween.Hash("x", 0, "time", 1, "islocal", true, "delay", 0,"easetype", iTween.EaseType.easeOutExpo));
		// Icon waits 0.75 s, the moment the first button starts, so it lands with the button row
		// rather than with the title.
		iTween.ScaleTo(Icon.gameObject, iTween.Hash("x", 1, "y", 1, "time", 1f, "delay", .75f,"easetype", iTween.EaseType.easeOutElastic));
		
		iTween.MoveTo(Btn_Back.gameObject, iTween.Hash("x", -475, "time", 1, "islocal", true, "delay", 0,"easetype", iTween.EaseType.easeOutExpo));
		
		// Resets the tab to About on every entry, whichever panel was open when the menu last
		// closed.
		Abt_In();
		iTween.ScaleTo(Btn_About.gameObject, iTween.Hash("x", 1, "y", 1, "time", 1f, "delay", .75f,"easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo(Btn_Mg.gameObject, iTween.Hash("x", 1, "y", 1, "time", 1f, "delay", .8f,"easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo(Btn_Sound.gameObject, iTween.Hash("x", 1, "y", 1, "time", 1f, "delay", .85f,"easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo(Btn_Credtis.gameObject, iTween.Hash("x", 1, "y", 1, "time", 1f, "delay", .9f,"easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo(Btn_Ctrl.gameObject, iTween.Hash("x", 1, "y", 1, "time", 1f, "delay", .95f,"easetype", iTween.EaseType.easeOutElastic));
		}//Options_In () 
		
		
		/// <summary>
		/// Mirrors Options_In in 0.5 s with no stagger, except that Icon still waits 0.75 s, so it
		/// shrinks after the rest has gone.
		/// </summary>
		public void Options_Out () {
		AlphaScript.AlphFade(BG.gameObject, 0, .5f, 0, iTween.EaseType.linear , true); 
		
		AlphaScript.AlphFade(Ttl.gameObject, 0, .5f, 0, iTween.EaseType.linear , true); 
		iTween.ScaleTo(Ttl.gameObject, iTween.Hash("x", 0, "y", 0, "time", .5f, "delay", 0,"easetype", iTween.EaseType.easeOutBounce));
		
		AlphaScript.AlphFade(DownBar.gameObject, 0, .5f, 0, iTween.EaseType.linear , true); 
		iTween.MoveTo(DownBar.gameObject, iTween.Hash("x", -1500, "time", .5f, "islocal", true, "delay", 0,"easetype", iTween.EaseType.easeOutExpo));
		
		iTween.ScaleTo(Icon.gameObject, iTween.Hash("x", 0, "y",0, "time", .5f, "delay", .75f,"easetype", iTween.EaseType.easeOutElastic));
		
		iTween.MoveTo(Btn_Back.gameObject, iTween.Hash("x", -1500, "time", .5f, "islocal", true, "delay", 0,"easetype", iTween.EaseType.easeOutExpo));
		
		// All three panels shrink here because the tab methods may have left any one of them open.
		iTween.ScaleTo(Panle_About.gameObject, iTween.Hash("x", 0, "y", 0, "time", .5f, "delay", 0f,"easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo(Panel_Credits.gameObject, iTween.Hash("x", 0, "y", 0, "time", .5f, "delay", 0f,"easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo(Panel_Controls.gameObject, iTween.Hash("x", 0, "y", 0, "time", .5f, "delay", 0f,"easetype", iTween.EaseType.easeOutElastic));
		
		iTween.ScaleTo(Btn_About.gameObject, iTween.Hash("x", 0, "y", 0, "time", .5f, "delay", 0,"easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo(Btn_Mg.gameObject, iTween.Hash("x", 0, "y", 0, "time", .5f, "delay", 0,"easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo(Btn_Sound.gameObject, iTween.Hash("x", 0, "y", 0, "time", .5f, "delay", 0,"easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo(Btn_Credtis.gameObject, iTween.Hash("x", 0, "y", 0, "time", .5f, "delay", 0,"easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo(Btn_Ctrl.gameObject, iTween.Hash("x", 0, "y", 0, "time", .5f, "delay", 0,"easetype", iTween.EaseType.easeOutElastic));
		}//Options_Out () 
		
		
		/// <summary>
		/// Check_OptBtns receives 1 for About, 2 for Controls and 3 for Credits, which is not the
		/// order these methods appear in, so keep these numbers matched to MenuManager.
		/// </summary>
		public void Abt_In () {
			MenuManager.myScript.Check_OptBtns(1);
			
			// The 0.1 s delay lets the other two panels start shrinking before this one grows.
			iTween.ScaleTo(Panle_About.gameObject, iTween.Hash("x", 1, "y", 1, "time", 1f, "delay", .1f,"easetype", iTween.EaseType.easeOutElastic));
			iTween.ScaleTo(Panel_Credits.gameObject, iTween.Hash("x", 0, "y", 0, "time", .5f, "delay", 0f,"easetype", iTween.EaseType.easeOutElastic));
			iTween.ScaleTo(Panel_Controls.gameObject, iTween.Hash("x", 0, "y", 0, "time", .5f, "delay", 0f,"easetype", iTween.EaseType.easeOutElastic));
		}//Abt_In () 
		
		public void Credits_In () {
			MenuManager.myScript.Check_OptBtns(3);
			
			iTween.ScaleTo(Panel_Credits.gameObject, iTween.Hash("x", 1, "y", 1, "time", 1f, "delay", .1f,"easetype", iTween.EaseType.easeOutElastic));
			iTween.ScaleTo(Panle_About.gameObject, iTween.Hash("x", 0, "y", 0, "time", .5f, "delay", 0f,"easetype", iTween.EaseType.easeOutElastic));
			iTween.ScaleTo(Panel_Controls.gameObject, iTween.Hash("x", 0, "y", 0, "time", .5f, "delay", 0f,"easetype", iTween.EaseType.easeOutElastic));
		}//Credits_In () 
		
		public void Controls_In () {
			MenuManager.myScript.Check_OptBtns(2);
			
			// The null check lets the Controls tab open even when ControlsManager.myScript is
			// unset; otherwise Check_Controls runs before the panel starts to grow.
			if(ControlsManager.myScript!=null){ControlsManager.myScript.Check_Controls();}
			iTween.ScaleTo(Panel_Controls.gameObject, iTween.Hash("x", 1, "y", 1, "time", 1f, "delay", .1f,"easetype", iTween.EaseType.easeOutElastic));
			iTween.ScaleTo(Panel_Credits.gameObject, iTween.Hash("x", 0, "y", 0, "time", .5f, "delay", 0f,"easetype", iTween.EaseType.easeOutElastic));
			iTween.ScaleTo(Panle_About.gameObject, iTween.Hash("x", 0, "y", 0, "time", .5f, "delay", 0f,"easetype", iTween.EaseType.easeOutElastic));
		}//Controls_In () 
	
}
