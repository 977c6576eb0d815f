/*
 * Applies the data's panel color to its Image on Awake and on each editor frame.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
public class FlexibleUIImage : FlexibleUI {

	private Image image;

	void Awake() {

		image = GetComponent<Image> ();
		Initialize ();
	}

	protected override void OnSkinUI() {

		base.OnSkinUI ();
		image.color = flexibleUIData.imageColor;
	}
}
