/*
 * Pairs a screen name with a NavigationParameters object, serializable as one unit.
 */
using System;

[Serializable]
public class NavigationData
{
    #region Properties
    public string ScreenName;
    public NavigationParameters parameters;
    #endregion
}
