/*
 * Sizes a background image to fill the screen height in canvas reference units while keeping the
 * sprite's aspect ratio.
 */
using UnityEngine;
using UnityEngine.UI;

public class ResizableBackground : MonoBehaviour
{
    [SerializeField] private Image image;
    [SerializeField] private RectTransform imageRectTransform;

    public void Init(Sprite backgroundSprite, CanvasScaler canvasScaler)
    {
        image.sprite = backgroundSprite;

        float imageWidth = backgroundSprite.textureRect.width;
        float imageHeight = backgroundSprite.textureRect.height;

        float referenceResolutionWidth = canvasScaler.referenceResolution.x;
        float referenceResolutionHeight = canvasScaler.referenceResolution.y;
        float referenceAspectRatio = referenceResolutionHeight / referenceResolutionWidth;

        float screenWidth = Screen.width;
        float screenHeight = Screen.height;
        float screenAspectRatio = screenHeight / screenWidth;

        // The height stays at the reference height unless the screen is taller in shape than the
        // reference. With a 1080x1920 reference and a 1080x2340 screen, the height becomes
        // 1080*2340/1080 = 2340, and a 1000x2000 sprite then gets a width of 1170.
        float newHeight = referenceResolutionHeight;
        if (screenAspectRatio > referenceAspectRatio)
        {
            newHeight = referenceResolutionWidth * screenHeight / screenWidth;
        }
        float newWidth = newHeight * imageWidth / imageHeight;

        imageRectTransform.sizeDelta = new Vector2(newWidth, newHeight);
    }
}
