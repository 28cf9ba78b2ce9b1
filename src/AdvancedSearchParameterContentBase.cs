/*
 * Common base for the advanced search parameter panels: Init stores the game and clears the error
 * state, and subclasses sync to and from the shared search data and reset it on Disable.
 */
using UnityEngine;
using UnityEngine.UI;

public abstract class AdvancedSearchParameterContentBase : WidgetBase
{
    protected Game game;

    public float totalHeight;

    public bool HasError { get; protected set; }
    public string ErrorMessage { get; protected set; }

    public virtual void Init(Game game)
    {
        this.game = game;
        HasError = false;
        ErrorMessage = string.Empty;
    }

    public abstract void UpdateAdvancedSearchData();
    public abstract void UpdateParameterFromAdvancedSearchData();
    public abstract void Disable();
}
