/*
 * Serializable wrapper around a list of Player objects, stored under the field name players.
 */
using System.Collections.Generic;

[System.Serializable]
public class Players
{
    public List<Player> players;
}
