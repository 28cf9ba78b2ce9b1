/*
 * Abstract less/more stepper. Init connects the two buttons to the abstract handlers that each
 * subclass must implement. The enable and disable helpers change a button's interactable state
 * only when it differs. OnDestroy removes the listeners from both buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public abstract class SelectorBase : WidgetBase 
{
	[Header("Selector Base")]
	[SerializeField] protected Button       lessButton;
	[SerializeField] protected TextMeshProUGUI	valueText;
	[SerializeField] protected Button       moreButton;
    
	public virtual void Init() 
	{
		lessButton.onClick.AddListener(OnLessClicked);
		moreButton.onClick.AddListener(OnMoreClicked);
	}

	protected abstract void OnLessClicked();
	protected abstract void OnMoreClicked();
    
	public void DisableMoreButton() 
	{
		// The property is written only when the state actually changes, so calling this again has
		// no effect.
		if (moreButton.interactable) moreButton.interactable = false;	
	}

	public void DisableLessButton()
	{
		if (lessButton.interactable) lessButton.interactable = false;
	}

	public void EnableMoreButton()
	{
		if (!moreButton.interactable) moreButton.interactable = true;
	}

	public void EnableLessButton() 
	{
		if (!lessButton.interactable) lessButton.interactable = true;
	}
    
	protected override void OnDestroy() 
	{
		lessButton.onClick.RemoveAllListeners(); 
		moreButton.onClick.RemoveAllListeners();
		base.OnDestroy();
	}
}
