/*
 * Caches sprites loaded from Resources by path, and whole spritesheets as arrays, so each path is
 * loaded once per pool instance. A single sprite from a sheet is found by name in the cached
 * array, then stored in the single-sprite cache under a sheet-hyphen-name key. Flag lookups first
 * resolve a nation to a sheet and a sprite name.
 */
using UnityEngine;
using System.Collections.Generic;

public sealed class SpritePool
{
	#region ATTRIBUTES	
	
	private Dictionary<string, Sprite> sprites = new Dictionary<string, Sprite>();

	private Dictionary<string, Sprite[]> spritesheetsSprites = new Dictionary<string, Sprite[]>();
	
	#endregion
	
	#region METHODS

	public Sprite GetSprite(string spriteName)
	{
		Sprite spriteAux = null;
		
		// if the item does not exist, load it and store it
		if (!sprites.TryGetValue(spriteName, out spriteAux))
		{
			spriteAux = Resources.Load<Sprite>(spriteName);
			// A failed load stores null too, so later calls return null without trying to load
			// again.
			sprites[spriteName] = spriteAux;
		}
		
		return spriteAux;
	}	

	public Sprite[] GetSpritesFromSpritesheet(string spritesheetName)
	{
		Sprite[] sprites = null;

		if (!spritesheetsSprites.TryGetValue(spritesheetName, out sprites))
		{
			sprites = Resources.LoadAll<Sprite>(spritesheetName);
			spritesheetsSprites[spritesheetName] = sprites;
		}

		return sprites;
	}

	public Sprite GetSpriteFromSpritesheet(string spritesheetName, string spriteName)
	{
		Sprite spriteAux = null;

		// This key shares the single-sprite dictionary with GetSprite, so a Resources path of
		// exactly this form would hit the same entry.
		string fullSpriteName = spritesheetName + "-" + spriteName;
		
		// if the item does not exist, load it and store it
		if (!sprites.TryGetValue(fullSpriteName, out spriteAux))
		{
			// This local shadows the field, which is why the field is written as this.sprites
			// below. A name that is not found is not cached, so each call rescans the sheet.
			Sprite[] sprites = GetSpritesFromSpritesheet(spritesheetName);


			for (int spriteIndex = 0; spriteIndex < sprites.Length; spriteIndex++)
			{
				Sprite sprite = sprites[spriteIndex];

				if (sprite.name == spriteName)
				{
					this.sprites[fullSpriteName] = sprite;
					spriteAux = sprite;
					break;
				}
			}
		}
		
		return spriteAux;
	}	
	
	public Sprite GetFlagSprite(int nationId)
	{
		string spritesheetName = NationsLookup.GetFlagSpritesheetByNation(nationId);
		
		return GetSpriteFromSpritesheet(spritesheetName, NationsLookup.GetFlagName(nationId));
	}	
	
	public Sprite GetFlagSprite(string countryCode)
	{
		// The country code is resolved to a nation id, then the same path as the id overload is
		// used.
		var nationId = NationsLookup.GetNationIdByCountryCode(countryCode);
		
		return GetFlagSprite(nationId);
	}	
	#endregion	
}
