/// <summary>
/// A plain button item.
/// </summary>
public class GUIItemButton : GUIItem
{
}
