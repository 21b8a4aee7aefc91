/*
 * On start, switches the sibling UILabel to the built-in Arial font and shrinks its width and
 * height to 80%.
 */
using UnityEngine;

public class LocalizationFontChange : MonoBehaviour {
	
	const bool CHANGE_LABEL_SIZE = true;
	const float LABEL_SIZE_MULTIPLIER = 0.8f;
	
	UILabel label;
	
	void Awake () {
		label = GetComponent<UILabel>();
	}
	
	void Start () {

		Debug.Log ( "lordetec--LocalizationFontChange--Start设置字体当前的语言是：" + Localization.language );
		
		Font setFont = (Font)Resources.GetBuiltinResource(typeof(Font), "Arial.ttf" );
		label.trueTypeFont = setFont;
		// The cast truncates, so a width of 251 becomes 200 (200.8).
		label.width 	= ( int ) ( label.width * LABEL_SIZE_MULTIPLIER );
		label.height 	= ( int ) ( label.height * LABEL_SIZE_MULTIPLIER );
	
	}
}
