using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Caches Resources.Load results by path. A failed load caches null, so later calls return null
/// without retrying.
/// </summary>
public sealed class PrefabPool
{
	#region ATTRIBUTES
	
	private Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

	#endregion
	
	#region METHODS

	public GameObject GetPrefab(string prefabName)
	{
		GameObject prefabGameObject = null;

		// if the item does not exist, load it and store it
		if (!prefabs.TryGetValue(prefabName, out prefabGameObject))
		{
			prefabGameObject = Resources.Load<GameObject>(prefabName);
			prefabs[prefabName] = prefabGameObject;
		}

		return prefabGameObject;
	}

	#endregion
}
