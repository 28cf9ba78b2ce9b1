/*
 * Dialog showing the license text. Init wires the close button and starts a routine that grows the
 * text box to fit the whole text.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class FontLicenseDialog : DialogBase
{
    [SerializeField]
    private Button closeButton;

	[SerializeField]
	private TextMeshProUGUI licenseText;

    public override void Init(Game game)
    {
        base.Init(game);

        closeButton.onClick.AddListener(Close);

        StartCoroutine(ResizeTextHeight_Routine());

    }

	private IEnumerator ResizeTextHeight_Routine()
	{
		// Waiting for the end of the frame lets TextMeshPro lay out the text before its preferred
		// size is read.
		yield return new WaitForEndOfFrame();
		// Index 1 of the returned Vector2 is y, the preferred height; only the height changes and
		// the width is kept.
		float totalHeight = licenseText.GetPreferredValues()[1];
		(licenseText.transform as RectTransform).sizeDelta = new Vector2((licenseText.transform as RectTransform).sizeDelta.x, totalHeight);
	}

    protected override void OnDestroy()
    {
        closeButton.onClick.RemoveAllListeners();
        base.OnDestroy();
    }
}
