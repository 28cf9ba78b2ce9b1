/*
 * Tab that uses the inherited list filling; its Init only calls the base.
 */
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;

public class HomeTrendingTab : GenericListTabBase
{
	public override void Init()
	{
		base.Init();
	}
}
