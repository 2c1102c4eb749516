/// <summary>
/// Sound effect kinds, numbered from 0 in declaration order.
/// </summary>
public enum eSFXType
{
	Button_Click = 0,
	Player_Jump,
	One,
	Two,
	Three,
	Go,
}
