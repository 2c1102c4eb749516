using UnityEngine;

/// <summary>
/// Fits its object's GUITexture to the screen: the rectangle it was laid out in at the reference
/// resolution, scaled to the screen's size, becomes the pixelInset.
/// </summary>
public class SpriteData : MonoBehaviour
{
	public Rect _LayoutRect;
	public float _ReferenceWidth = 800f, _ReferenceHeight = 480f;

	public void Init()
	{
		float lScaleX = Screen.width / _ReferenceWidth;
		float lScaleY = Screen.height / _ReferenceHeight;
		GetComponent<GUITexture>().pixelInset = new Rect(_LayoutRect.x * lScaleX, _LayoutRect.y * lScaleY, _LayoutRect.width * lScaleX, _LayoutRect.height * lScaleY);
	}
}
