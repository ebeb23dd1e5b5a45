// Stand-in for NGUI's UITexture: a widget drawing a texture; the game only fades it.
public class UITexture : UIWidget
{
}
