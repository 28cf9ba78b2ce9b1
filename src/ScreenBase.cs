/*
 * Base for screens: Init calls Begin with the game, then logs a screen visit named by ScreenName's
 * file name for every screen except TabsScreen; Show and Hide toggle the GameObject.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.IO;

public class ScreenBase : UIBase 
{
	public string ScreenName { get; set; }

	public ScreenBase() {}

	public virtual void Init (Game game)
	{
		Begin(game);

		if(!(this is TabsScreen)) {
			Singleton<PrismHelper>.Instance.PostToPrism(new ScreenVisitedLogger(Path.GetFileName(ScreenName), 0, 0));
		}
	}

	public void Show ()
	{
		gameObject.SetActive(true);
	}

	public void Hide ()
	{
		gameObject.SetActive(false);
	}

	public virtual void Close ()
	{
		// Also skips a GameObject that Unity has already destroyed.
		if(gameObject != null && !gameObject.Equals(null))
			Destroy(gameObject);
	}

	protected virtual void Update ()
	{
	}

	protected virtual void OnDestroy ()
	{
	}

	public virtual void Refresh ()
	{
	}

	public virtual void UpdateUserSubscription()
	{
	}
}
