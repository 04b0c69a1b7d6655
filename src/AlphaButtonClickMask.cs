/*
 * Limits UI raycasts on an Image to pixels whose texture alpha is above 0.1, so clicks on
 * transparent parts of the sprite pass through. Start checks once that the sprite's texture can be
 * read, and it only logs errors if not. The filter then runs on every raycast the UI makes against
 * this object.
 */
using UnityEngine;
using UnityEngine.UI;

public class AlphaButtonClickMask : MonoBehaviour , ICanvasRaycastFilter
{
    protected Image _image;

    public void Start()
    {
        _image = GetComponent<Image>();

        Texture2D tex = _image.sprite.texture;

        bool textureError = false;

        // GetPixels32 throws a UnityException on a texture that isn't readable. The error is only
        // logged, and the component stays active.
        if (tex != null)
        {
            try
            {
                // We test the readabilty of the texture.
                tex.GetPixels32();
            }
            catch (UnityException e)
            {
                Debug.LogError(e.Message);

                textureError = true;
            }
        }
        else
            textureError = true;

        if (textureError)
            Debug.LogError("This script need an Image with a readbale Texture2D to work.");
    }


    public bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera)
    {
        // Screen Point to Image Space
        Vector2 localPoint;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(_image.rectTransform, sp, eventCamera, out localPoint);

        //map coordinates
        Vector2 normPoint = new Vector2(
            ((localPoint.x - _image.rectTransform.rect.x) / _image.rectTransform.rect.width),
            ((localPoint.y - _image.rectTransform.rect.y) / _image.rectTransform.rect.height)
            );
        //to sprite coordinates
        Vector2 spritePoint = new Vector2(
            (_image.sprite.rect.x + ( (normPoint.x * _image.sprite.rect.width) )),
            (_image.sprite.rect.y +  ( ( normPoint.y * _image.sprite.rect.height) ))
            );
        //to texture coordinates
        spritePoint.x /= _image.sprite.texture.width;
        spritePoint.y /= _image.sprite.texture.height;

        // Example: a click at the rect centre gives normPoint (0.5, 0.5). For a 100x100 sprite at
        // (200, 0) in a 512x512 texture, that is sprite point (250, 50), or UV (0.488, 0.098).
        return _image.sprite.texture.GetPixelBilinear(spritePoint.x, spritePoint.y).a > 0.1f;
    }

}
