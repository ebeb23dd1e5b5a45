// Stand-in for NGUI's UILabel: a widget holding its text as a plain value.
public class UILabel : UIWidget
{
	public string text = "";
}
