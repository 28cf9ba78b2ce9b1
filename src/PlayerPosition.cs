/*
 * Plain holder for a position's name, display colour and localised label; the parameterless
 * constructor leaves all three at their defaults.
 */
using UnityEngine;

public class PlayerPosition
{
    public PlayerPosition() { }
    public PlayerPosition(string name, Color colour, string localisedString)
    {
        Name = name;
        Colour = colour;
        LocalisedString = localisedString;
    }

    public string Name { get; set; }
    public Color Colour { get; set; }
    public string LocalisedString { get; set; }
}
