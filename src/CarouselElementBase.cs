/*
 * Holds the background image, button and Game reference shared by carousel cards, and clears every
 * button listener when the card is destroyed.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarouselElementBase : WidgetBase
{
    [SerializeField] protected Image background;
    [SerializeField] protected Button button;
    
    protected Game game;

    public virtual void Init(Game game) 
    {
        this.game = game;
    }
    
    protected override void OnDestroy() 
    {
        button.onClick.RemoveAllListeners();
        
        base.OnDestroy(); 
    }
}
