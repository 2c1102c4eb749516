using UnityEngine;

/// <summary>
/// An item that flips between "On" (texture 0) and "Off" (texture 1) before it reports the click,
/// so the manager reads the new state from its name.
/// </summary>
public class GUIToggleButton : GUIItem
{
    public Texture[] _TextureForState;

    protected override void OnSelected()
    {
        name = name == "On" ? "Off" : "On";
        GetComponent<GUITexture>().texture = _TextureForState[name == "On" ? 0 : 1];
        base.OnSelected();
    }
}
