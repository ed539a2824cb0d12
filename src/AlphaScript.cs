/*
 * Fades an object's alpha through iTween, optionally with all its descendants. AlphFade puts an
 * AlphaScript on the object and records whether children are included. It then starts a value
 * tween from the current alpha. The tween calls Alpha_Update on each update, which rewrites the
 * alpha of Image and Text components.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fades the alpha of an object's Image and Text, and optionally of all its descendants.
/// </summary>
public class AlphaScript : MonoBehaviour {

	public static AlphaScript myScript;

	public bool Is_Children;

	void Awake(){
		myScript=this;
	}

	public static void AlphFade(GameObject Obj, float Alpha, float _time, float _delay, iTween.EaseType _easeType, bool _isChildren){
		AlphaScript Script=Obj.GetComponent<AlphaScript>();
		if(Script==null)
		{
			Script=Obj.AddComponent<AlphaScript>();
		}
		Script.Is_Children=_isChildren;

		// The start alpha comes from the Image, else from the Text, else 1.
		float From=1f;
		Image Img=Obj.GetComponent<Image>();
		Text Txt=Obj.GetComponent<Text>();
		if(Img!=null)
		{
			From=Img.color.a;
		}
		else if(Txt!=null)
		{
			From=Txt.color.a;
		}

		// iTween sends each tweened value to Alpha_Update on this object.
		iTween.ValueTo(Obj, iTween.Hash("from", From, "to", Alpha, "time", _time, "delay", _delay, "easetype", _easeType, "onupdate", "Alpha_Update"));
	}

	public void Alpha_Update(float Value){
		Set_Alpha(transform, Value);
		if(Is_Children)
		{
			Set_ChildrenAlpha(transform, Value);
		}
	}

	/// <summary>
	/// Recursion reaches every descendant, depth first.
	/// </summary>
	void Set_ChildrenAlpha(Transform Parent, float Value){
		for(int i=0;i<Parent.childCount;i++)
		{
			Transform Child=Parent.GetChild(i);
			Set_Alpha(Child, Value);
			Set_ChildrenAlpha(Child, Value);
		}
	}

	void Set_Alpha(Transform Obj, float Value){
		Image Img=Obj.GetComponent<Image>();
		if(Img!=null)
		{
			Color C=Img.color;
			Img.color=new Color(C.r, C.g, C.b, Value);
		}
		Text Txt=Obj.GetComponent<Text>();
		if(Txt!=null)
		{
			Color C=Txt.color;
			Txt.color=new Color(C.r, C.g, C.b, Value);
		}
	}
}
