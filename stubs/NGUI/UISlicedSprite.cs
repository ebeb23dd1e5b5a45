// Stand-in for NGUI's UISlicedSprite: a widget naming the atlas sprite it would draw.
public class UISlicedSprite : UIWidget
{
	public string spriteName;
}
