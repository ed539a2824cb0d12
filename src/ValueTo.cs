/*
 * Tweens a float on a GameObject. Each static call adds a ValueTo component to the object if it
 * has none, then starts an iTween value tween from the current volume or fill amount. Each frame
 * the named onupdate message reaches Volume_Update or FillAmount_Update, which write the value
 * back.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tweens an object's AudioSource volume or Image fill amount from its current value.
/// </summary>
public class ValueTo : MonoBehaviour {

	public static ValueTo myScript;

	void Awake(){
		myScript=this;
	}

	public static void VolumeTo(GameObject Obj, float To, float _time, float _delay, iTween.EaseType _easeType){
		// Without this component the onupdate message finds no receiver and the volume is never
		// changed. An object with no AudioSource throws on the next line.
		Ensure_Component(Obj);
		iTween.ValueTo(Obj, iTween.Hash("from", Obj.GetComponent<AudioSource>().volume, "to", To, "time", _time, "delay", _delay, "easetype", _easeType, "onupdate", "Volume_Update"));
	}

	public static void FillAmountTo(GameObject Obj, float To, float _time, float _delay, iTween.EaseType _easeType){
		Ensure_Component(Obj);
		iTween.ValueTo(Obj, iTween.Hash("from", Obj.GetComponent<Image>().fillAmount, "to", To, "time", _time, "delay", _delay, "easetype", _easeType, "onupdate", "FillAmount_Update"));
	}

	static void Ensure_Component(GameObject Obj){
		if(Obj.GetComponent<ValueTo>()==null)
		{
			Obj.AddComponent<ValueTo>();
		}
	}

	public void Volume_Update(float Value){
		GetComponent<AudioSource>().volume=Value;
	}

	public void FillAmount_Update(float Value){
		GetComponent<Image>().fillAmount=Value;
	}
}
