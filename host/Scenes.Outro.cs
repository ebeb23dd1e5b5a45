// The ending scene "_Outro", as the editor's scene would hold it: the pane strip that MenuOutro slides, in its outro mode.
using UnityEngine;

public static partial class Scenes
{
	/// <summary>The ending: five panes side by side on one strip, each with Skip and Next, under a full-screen fade.</summary>
	static partial void Outro()
	{
		GameObject strip = Obj("OutroPanels", null);
		MenuOutro outro = strip.AddComponent<MenuOutro>();
		outro.outro = true;
		outro.panelFade = Fade("PanelFade", null);
		Panes(outro, 5);
	}
}
