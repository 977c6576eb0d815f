/*
 * Applies the data's text color to its Text on Awake and on each editor frame, and the font too
 * unless useMainFont is off.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class FlexibleUIText : FlexibleUI {

	private Text text;
	public bool useMainFont = true;

	void Awake() {

		text = GetComponent<Text> ();
		Initialize ();
	}


	protected override void OnSkinUI() {

		base.OnSkinUI ();
		text.color = flexibleUIData.textColor;

		if (useMainFont)
			text.font = flexibleUIData.font;
	}
}
