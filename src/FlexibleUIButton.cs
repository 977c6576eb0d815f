/*
 * Applies the data's button ColorBlock to its Button on Awake and on each editor frame.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class FlexibleUIButton : FlexibleUI {

	private Button button;

	void Awake() {

		button = GetComponent<Button> ();
		Initialize ();
	}

	protected override void OnSkinUI() {

		base.OnSkinUI ();

		button.colors = flexibleUIData.buttonColorBlock;
	}
}
