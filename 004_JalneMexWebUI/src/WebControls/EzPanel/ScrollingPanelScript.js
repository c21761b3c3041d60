// ScrollingPanel: each panel named in MetaBuilders_ScrollingPanels gets back the offsets of its hidden
// fields {ClientID}_ScrollX and _ScrollY, and writes them there as it scrolls, so that a postback carries them.
function MetaBuilders_ScrollingPanel_Init()
{
	for (var i = 0; i < MetaBuilders_ScrollingPanels.length; i++)
	{
		var panel = document.getElementById(MetaBuilders_ScrollingPanels[i]);
		if (!panel) continue;
		panel.scrollLeft = document.getElementById(panel.id + "_ScrollX").value;
		panel.scrollTop = document.getElementById(panel.id + "_ScrollY").value;
		panel.onscroll = MetaBuilders_ScrollingPanel_Scroll;
	}
}

function MetaBuilders_ScrollingPanel_Scroll()
{
	document.getElementById(this.id + "_ScrollX").value = this.scrollLeft;
	document.getElementById(this.id + "_ScrollY").value = this.scrollTop;
}
